/*
 * Moves the object around a loop of 2D waypoints: it turns toward the current point and advances
 * 2.5 units per second. Within 1 unit it switches to the next point, and after the last one it
 * restarts at the first.
 */
using UnityEngine;

public class Traectory : MonoBehaviour {
	public Transform thisTransform;
	public Vector2[] Points;
	float dist;
	public int i;
	public int MaxPoints;
	void Start ()
	{
		i = 0;
	}
	void Update () 
	{
		// MaxPoints must not exceed Points.Length, or Points[i] throws.
		if(i < MaxPoints)
		{
			Vector2 thisPos = new Vector2(thisTransform.position.x - Points[i].x, thisTransform.position.y - Points[i].y);
				dist = thisPos.magnitude;
			if(dist> 1)
			{
			
			Vector3 Pos = new Vector3(Points[i].x, Points[i].y, thisTransform.position.z);
			
				thisTransform.LookAt(Pos);
			thisTransform.Translate(Vector3.forward * Time.deltaTime * 2.5f, Space.Self);
			}
			else
			{
				i++;
			}
		}
		else
		{
			i = 0;
		}
	}
}
