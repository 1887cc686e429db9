using System;
using UnityEngine;

/// <summary>
/// Mission choice, the scene "ChooseLVL". Offers missions 1 to one past the saved progress, and
/// keeps the scene name of the one chosen for the pause menu's restart.
/// </summary>
public class ChooseLevel : MonoBehaviour
{
	public static string lvl;

	void OnGUI()
	{
		int open = Math.Min (PlayerPrefs.GetInt ("NumComleteEp") + 1, 9);
		for (int n = 1; n <= open; n++) {
			if (GUI.Button (new Rect (Screen.width / 3 * ((n - 1) % 3), Screen.height / 3 * ((n - 1) / 3), Screen.width / 3, Screen.height / 3), n.ToString ())) {
				lvl = "Ep1Lvl" + n;
				Application.LoadLevel (lvl);
			}
		}
	}
}
