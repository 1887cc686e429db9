/*
 * Pause overlay that Engine adds: while Show is set it freezes game time and draws restart, resume
 * and menu buttons above the game GUI. Each button restores timeScale to 1 and clears Show.
 * Restart reloads the scene name copied from ChooseLevel.lvl at Start; menu loads level selection.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{

	public bool Show;
	private Texture2D texture;
	private Texture2D btnReload;
	private Texture2D btnReturn;
	private Texture2D bntExit;
	public GUIStyle btnStyle;
	public string lvl;

	void Start()
	{
		btnStyle = new GUIStyle ();
		btnReload = Resources.Load<Texture2D>("Textures/Buttons/Pause/btn_pause_restart");
		btnReturn= Resources.Load<Texture2D>("Textures/Buttons/Pause/btn_pause_resume");
		bntExit= Resources.Load<Texture2D>("Textures/Buttons/Pause/btn_pause_menu");
		lvl = ChooseLevel.lvl;
	}

	void Update()
	{
		// Runs every frame, so timeScale stays 0 until a button clears Show; at timeScale 0
		// Engine's FixedUpdate stops, halting thrust and level checks.
		if (Show == true) {
			Time.timeScale = 0f;
		}
	}

	void OnGUI()
	{
		// Lower depth draws on top, so -1 places the menu over Engine's GUI at depth 0.
		GUI.depth = -1;
		if (Show == true) {

			GUI.DrawTexture(new Rect(Screen.width/2 - 137,40, 274, 359), Resources.Load<Texture2D>("Textures/Backgrounds/pause_backround"));
			btnStyle.normal.background = btnReload;
			if (GUI.Button (new Rect (Screen.width / 2 - 97, 60, 194, 68), string.Empty, btnStyle)) {
				// timeScale is global and survives scene loads, so it is reset before loading;
				// Show is cleared too, or the next Update would freeze time again.
				Time.timeScale = 1f;
				Show = false;
				Application.LoadLevel (lvl);
			}
			btnStyle.normal.background = btnReturn;
			if (GUI.Button (new Rect (Screen.width/2 - 97, 185, 194, 68), string.Empty, btnStyle)) {
				Time.timeScale = 1f;
				Show = false;
			}
			btnStyle.normal.background = bntExit;
			if (GUI.Button (new Rect (Screen.width/2 - 97, 310, 194, 68), string.Empty, btnStyle)) {
				Time.timeScale = 1f;
				Show = false;
				Application.LoadLevel("ChooseLVL");
			}
		}
	}

	void Pause(int windowID){
		if (GUI.Button(new Rect(Screen.width/2-50,20,194,68), btnReload))
		{
			Time.timeScale = 1f;
			Show = false;
			Application.LoadLevel(lvl);
		}
		if (GUI.Button(new Rect(Screen.width/2-50,120,194,68), btnReturn))
		{
			Time.timeScale = 1f;
			Show = false;
		}
		if (GUI.Button(new Rect(Screen.width/2-50,220,194,68),bntExit))
		{
			Time.timeScale = 1f;
			Show = false;
			Application.LoadLevel(0);
		}
	}
}
