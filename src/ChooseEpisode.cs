using UnityEngine;

/// <summary>
/// Holds the window rect that the missions' and the shop's windows share: the whole screen.
/// </summary>
public class ChooseEpisode : MonoBehaviour
{
	public static Rect windowRect = new Rect (0f, 0f, Screen.width, Screen.height);
}
