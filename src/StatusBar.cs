/*
 * Draws a one-row status display from its public fields. Speed is truncated to an integer and
 * hidden when FirstLvL is set. Distance is shown only when neither level flag is set. Fuel is
 * rounded to two decimals and shown when ShowFuel is set.
 */
using UnityEngine;

public class StatusBar : MonoBehaviour {
	public bool FirstLvL;
	public bool SecondLvl;
	public bool ShowFuel;
	public GUIStyle guiStyle_Task;
	
	public string Distance;
	public float Velocity;
	public float Fuel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI ()
	{
		
		if(!FirstLvL)
		{
			GUI.Label(new Rect(0, 0, Screen.width/4, Screen.height/18), "Speed:" + ((int)Velocity).ToString(), guiStyle_Task); 
			if(!SecondLvl)
			{
				GUI.Label(new Rect(Screen.width/4, 0, Screen.width/4, Screen.height/18), "Dist:" + Distance, guiStyle_Task); 
			}
		}
		if(ShowFuel)
		{
			GUI.Label(new Rect(2*Screen.width/4, 0, Screen.width/4, Screen.height/18), "Fuel:" + System.Math.Round(Fuel, 2).ToString(), guiStyle_Task); 		
		}
	}
	
			
}
