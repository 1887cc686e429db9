/*
 * Flies a player ship in a Unity level. Keyboard keys and on-screen touch buttons become impulses,
 * torque and drag on a Rigidbody, and each use spends fuel; speed, distance and fuel go to a
 * StatusBar that Start adds. Start loads settings from PlayerPrefs, then calls the localStart
 * hook, where each level subclass sets its flags, task text and fuel, and only then copies those
 * flags to the StatusBar. OnGUI draws the task window or the buttons and turns touches into
 * thruster flags. FixedUpdate runs Motion on those flags, then the EndLevel hook, which sets
 * Finish and the reward; Finish opens a window that saves money and returns to level selection.
 */
using System;
using UnityEngine;

public class Engine : MonoBehaviour
{

	/// <summary>
	/// Multiplier on StartFuel that fuel-limited levels use for their starting fuel; read from
	/// PlayerPrefs and forced to 1 when stored as 0.
	/// </summary>
	protected float KoefFuel;
	protected float StartFuel;

	public ConstantForce Force;
	public Rigidbody thisRigidBody;
	public Vector3 vel;
	public bool lManEngine;
	public bool rManEngine;
	public bool mainEngine;
	private bool breaker;
	public GameObject Rocket, Target;
	public bool ShowTask;
	protected float CountDownTime;
	protected float StartCountDownTime;
	/// <summary>
	/// Set once the matching rotate button is touched and never cleared here, so a level can tell
	/// which way the player started turning.
	/// </summary>
	protected bool RightPressed;
	protected bool LeftPressed;
	protected bool Finish;
	/// <summary>
	/// XY distance from Rocket to Target, refreshed by Motion only when neither FirstLvL nor
	/// SecondLvl is set.
	/// </summary>
	protected float dist; 
	protected string Distance;
	public float Fuel;
	private GUIStyle guiStyle_Task;
	private GUIStyle guiStyle_Button;

	public ParticleSystem PSmain, PSmain2, PSLeft, PSRight;
	protected string Task;
	/// <summary>
	/// Level flags set in localStart: FirstLvL hides the main engine and skips velocity and
	/// distance, SecondLvl skips distance only, and ShowFuel makes thrusters need fuel above 0.
	/// </summary>
	protected bool FirstLvL,SecondLvl, ShowFuel;
	/// <summary>
	/// KoefBreaker is the drag the brake applies and, when 0, hides the brake button;
	/// KoefBreakerFuel is the fuel spent per physics step of braking.
	/// </summary>
	protected float KoefBreaker, KoefBreakerFuel;
	protected float MoneyToWrite;
	public float CurrentMoney;

	private PauseMenu pauseMenu;
	private StatusBar statusBar;

	private Touch touch;
	private Touch touch2;

	private Texture2D btnLeft;
	private Texture2D btnRight;
	private Texture2D btnFwd;
	private Texture2D btnBreak;
	private Texture2D btnOk;

	void Start()
	{
		btnLeft = Resources.Load<Texture2D>("Textures/Buttons/Game/btn_right");
		btnRight = Resources.Load<Texture2D>("Textures/Buttons/Game/btn_left");
		btnFwd = Resources.Load<Texture2D>("Textures/Buttons/Game/btn_forward");
		btnBreak = Resources.Load<Texture2D>("Textures/Buttons/Game/btn_stop");
		btnOk = Resources.Load<Texture2D>("Textures/Buttons/Game/btn_ok");

		guiStyle_Task = new GUIStyle();
		guiStyle_Button = new GUIStyle ();
		pauseMenu = gameObject.AddComponent<PauseMenu>();
		statusBar = gameObject.AddComponent<StatusBar> ();
		StartFuel = 10f;
		// PlayerPrefs.GetFloat yields 0 for keys never saved, so with no stored value the brake is
		// absent.
		KoefBreaker = PlayerPrefs.GetFloat ("KoefBreaker");
		KoefBreakerFuel = PlayerPrefs.GetFloat ("KoefBreakerFuel");
		KoefFuel =PlayerPrefs.GetFloat ("KoefFuel");
		// A zero multiplier would give fuel-limited levels no fuel, so 0 is treated as unset and
		// replaced by 1, giving StartFuel 10 × 1 = 10 fuel.
		if (KoefFuel == 0f) {
			KoefFuel =1f;
			PlayerPrefs.SetFloat ("KoefFuel", KoefFuel);
		}
		CurrentMoney= PlayerPrefs.GetFloat ("Money");
		ShowTask = true;

		PSmain.enableEmission = false;
		PSmain2.enableEmission = false;

		PSLeft.enableEmission = false;



		guiStyle_Task.wordWrap = true;

		statusBar.guiStyle_Task = guiStyle_Task;

		// Must come after the PlayerPrefs reads, since subclasses compute Fuel from KoefFuel, and
		// before the flag copies, since subclasses set FirstLvL, SecondLvl and ShowFuel here.
		localStart ();
		statusBar.SecondLvl = SecondLvl;
		statusBar.FirstLvL = FirstLvL;
		statusBar.ShowFuel = ShowFuel;
		guiStyle_Task.normal.textColor = Color.green;
		guiStyle_Task.font = Resources.Load<Font>("manaspc");
		guiStyle_Button.normal.textColor = Color.green;
		guiStyle_Button.font = Resources.Load<Font>("manaspc");
		guiStyle_Button.alignment = TextAnchor.MiddleCenter;
	}

	protected virtual void localStart()
	{
		
	}


	void OnApplicationPause(bool pauseStatus)
	{
		// Opens the pause menu on any pause change, whatever pauseStatus is; the null check skips
		// it while Start has not yet added the menu.
		if (pauseMenu != null) {
			pauseMenu.Show = true;
		}
	}

	void FixedUpdate()
	{
		// GetKey and not GetKeyDown: a press lasts over frames, so a physics step sees it even when
		// the frame it began in had none.
		if (Input.GetKey (KeyCode.Escape)) {
			pauseMenu.Show = true;
		}
		Motion ();

		EndLevel();
		// Fuel is rounded to two decimals for display, e.g. 9.8999 shows as 9.9.
		statusBar.Velocity = thisRigidBody.velocity.magnitude;
		statusBar.Distance = Distance;
		statusBar.Fuel = (float)Math.Round(Fuel, 2);
	}
	void OnGUI()
	{
		GUI.depth = 0;

		if (ShowTask == true) {
			// While window 0 shows the task, no buttons are drawn and touches are not read, so the
			// touch flags are not updated.
			ChooseEpisode.windowRect = GUI.Window (0, ChooseEpisode.windowRect, DoMyWindow, "Task");
		}

		if (ShowTask == false) {

			GUI.DrawTexture (new Rect (0f, Screen.height*0.55f, Screen.height * 0.22f, Screen.height * 0.22f ), btnLeft, ScaleMode.StretchToFill, true, 10f);
			GUI.DrawTexture (new Rect (Screen.width *0.875f,Screen.height*0.55f, Screen.height * 0.22f, Screen.height * 0.22f ), btnRight, ScaleMode.StretchToFill, true, 10f);

			// Touch y counts from the bottom and GUI y from the top, so a button drawn at GUI y
			// 0.55h to 0.77h is hit by touch y 0.23h to 0.45h; with h = 1000 the left rotate
			// button covers x 0 to 220, y 230 to 450.
			if (Input.touchCount > 0) {
				if (Input.touchCount == 1) {
					touch = Input.GetTouch (0);
					if (touch.position.x > 0f && touch.position.x < Screen.height *0.22f && touch.position.y < Screen.height - Screen.height * 0.55f && touch.position.y> Screen.height - Screen.height * 0.55f -Screen.height * 0.22f) {
						LeftPressed = true;
						lManEngine = true;
					} else {
						lManEngine = false;
					}
					if (touch.position.x > Screen.width *0.875f && touch.position.x < Screen.width*0.875f + Screen.height *0.22f && touch.position.y < Screen.height - Screen.height * 0.55f && touch.position.y> Screen.height - Screen.height * 0.55f -Screen.height * 0.22f) {
						RightPressed = true;
						rManEngine = true;
					} else {
						rManEngine = false;
					}

					// The main engine button is read and drawn only when FirstLvL is off; the
					// brake button only when KoefBreaker is positive.
					if (!FirstLvL) {
						if (touch.position.x > Screen.width * 0.875f && touch.position.x < Screen.width * 0.875f + Screen.height * 0.22f && touch.position.y < Screen.height - Screen.height * 0.77f && touch.position.y > Screen.height - Screen.height * 0.77f - Screen.height * 0.22f) {
							mainEngine = true;
						} else {
							mainEngine = false;
						}
					}
					if (KoefBreaker > 0f) {
						if (touch.position.x > 0f && touch.position.x < Screen.height * 0.22f && touch.position.y < Screen.height - Screen.height * 0.77f && touch.position.y > Screen.height - Screen.height * 0.77f - Screen.height * 0.22f) {
							breaker = true;
						} else {
							breaker = false;
						}
					}
				}
				// With two touches a button counts as held when either touch is on it; with three
				// or more neither branch runs and the flags keep their last values.
				if (Input.touchCount == 2) {
					touch = Input.GetTouch (0);
					touch2 = Input.GetTouch (1);
					if (touch.position.x > 0f && touch.position.x < Screen.height *0.22f && touch.position.y < Screen.height - Screen.height * 0.55f && touch.position.y> Screen.height - Screen.height * 0.55f -Screen.height * 0.22f || touch2.position.x > 0f && touch2.position.x < Screen.height *0.22f && touch2.position.y < Screen.height - Screen.height * 0.55f && touch2.position.y> Screen.height - Screen.height * 0.55f -Screen.height * 0.22f) {
						LeftPressed = true;
						lManEngine = true;
					} else {
						lManEngine = false;
					}
					if (touch.position.x > Screen.width *0.875f && touch.position.x < Screen.width*0.875f + Screen.height *0.22f && touch.position.y < Screen.height - Screen.height * 0.55f && touch.position.y> Screen.height - Screen.height * 0.55f -Screen.height * 0.22f || touch2.position.x > Screen.width *0.875f && touch2.position.x < Screen.width*0.875f + Screen.height *0.22f && touch2.position.y < Screen.height - Screen.height * 0.55f && touch2.position.y> Screen.height - Screen.height * 0.55f -Screen.height * 0.22f) {
						RightPressed = true;
						rManEngine = true;
					} else {
						rManEngine = false;
					}

					if (!FirstLvL) {
						if (touch.position.x > Screen.width * 0.875f && touch.position.x < Screen.width * 0.875f + Screen.height * 0.22f && touch.position.y < Screen.height - Screen.height * 0.77f && touch.position.y > Screen.height - Screen.height * 0.77f - Screen.height * 0.22f || touch2.position.x > Screen.width *0.875f && touch2.position.x < Screen.width*0.875f + Screen.height *0.22f && touch2.position.y < Screen.height - Screen.height * 0.77f && touch2.position.y> Screen.height - Screen.height * 0.77f -Screen.height * 0.22f) {
							mainEngine = true;
						} else {
							mainEngine = false;
						}
					}
					if (KoefBreaker > 0f) {
						if (touch.position.x > 0f && touch.position.x < Screen.height * 0.22f && touch.position.y < Screen.height - Screen.height * 0.77f && touch.position.y > Screen.height - Screen.height * 0.77f - Screen.height * 0.22f || touch2.position.x > 0f && touch2.position.x < Screen.height *0.22f && touch2.position.y < Screen.height - Screen.height * 0.77f && touch2.position.y> Screen.height - Screen.height * 0.77f -Screen.height * 0.22f) {
							breaker = true;
						} else {
							breaker = false;
						}
					}
				}
			} else {
				// Lifting every finger releases all touch-driven thrusters.
				lManEngine = false;
				rManEngine = false;
				mainEngine = false;
				breaker = false;
			}
			if (!FirstLvL) {
				GUI.DrawTexture (new Rect (Screen.width *0.875f,Screen.height*0.77f, Screen.height * 0.22f, Screen.height * 0.22f ), btnFwd, ScaleMode.StretchToFill, true, 10f);
			}
			if (KoefBreaker > 0f) {
				GUI.DrawTexture (new Rect (0f, Screen.height*0.77f, Screen.height * 0.22f, Screen.height * 0.22f ), btnBreak, ScaleMode.StretchToFill, true, 10f);
			}
		}
		if (Finish == true) {
			ChooseEpisode.windowRect = GUI.Window (1, ChooseEpisode.windowRect, FinishLevel, "Уровень пройден");
		}
	}


	void Motion()
	{
		if (FirstLvL == false) {
			vel = thisRigidBody.velocity;
			if (SecondLvl == false) {
				// Only X and Y count: Rocket 3 right and 4 up from Target gives dist 5, shown as
				// "5"; the int cast truncates, so 5.9 also shows 5.
				Vector2 RocketPos = new Vector2 (Rocket.transform.position.x - Target.transform.position.x, Rocket.transform.position.y - Target.transform.position.y);
				dist = RocketPos.magnitude;
				Distance = ((int)dist).ToString ();
			}
		}
		if (Input.GetKey (KeyCode.A) || lManEngine) {
			// Each thruster fires once per physics step while held, and with ShowFuel set only
			// above 0 fuel. Fuel can dip below 0 within a step and is clamped at the end, e.g.
			// 0.05 − 0.1 becomes 0, after which the exact 0 test turns the flames off.
			if (ShowFuel == false || Fuel > 0f) {
				thisRigidBody.AddRelativeTorque (new Vector3 (0f, 0f, -0.01f), ForceMode.Impulse);

				PSLeft.enableEmission = true;
				Fuel = Fuel - 0.01f;
			}
			if (ShowFuel == true && Fuel == 0f) {
				PSLeft.enableEmission = false;
			}
		}
		if (Input.GetKey (KeyCode.D) || rManEngine) {
			if (ShowFuel == false || Fuel > 0f) {

				PSRight.enableEmission = true;
				thisRigidBody.AddRelativeTorque (new Vector3 (0f, 0f, 0.01f), ForceMode.Impulse);

				Fuel = Fuel - 0.01f;
			}
			if (ShowFuel == true && Fuel == 0f) {
				PSRight.enableEmission = false;
			}
		}
		if (Input.GetKey (KeyCode.W) || mainEngine) {
			if (ShowFuel == false || Fuel > 0f) {
				PSmain.enableEmission = true;
				PSmain2.enableEmission = true;
				thisRigidBody.AddRelativeForce (new Vector3 (0f, 0.1f, 0f), ForceMode.Impulse);

				Fuel = Fuel - 0.1f;
			}
			if (ShowFuel == true && Fuel == 0f) {
				PSmain.enableEmission = false;
				PSmain2.enableEmission = false;
			}
		}
		if (Input.GetKey (KeyCode.S) || breaker) {
			if (ShowFuel == false || Fuel > 0f) {
				thisRigidBody.drag = 1f * KoefBreaker;

				Fuel = Fuel - 1f * KoefBreakerFuel;
			}
		}
		// Brake and flames stop when the key is let go, or when neither the key nor the touch button
		// holds them.
		if (Input.GetKeyUp(KeyCode.S) || !breaker && !Input.GetKey (KeyCode.S)) {
			thisRigidBody.drag = 0f;
		}
		if (Input.GetKeyUp(KeyCode.W) || !mainEngine && !Input.GetKey (KeyCode.W)) {
			PSmain.enableEmission = false;
			PSmain2.enableEmission = false;
		}
		if (Input.GetKeyUp(KeyCode.A) || !lManEngine && !Input.GetKey (KeyCode.A)) {
			PSLeft.enableEmission = false;
		}
		if (Input.GetKeyUp(KeyCode.D) || !rManEngine && !Input.GetKey (KeyCode.D)) {
			PSRight.enableEmission = false;
		}
		if (Fuel < 0f) {
			Fuel = 0f;
		}
	}

	void FinishLevel(int windowID)
	{
		// Runs on every GUI event while the window shows; the sum uses CurrentMoney read in Start,
		// so repeats rewrite the same total rather than adding again.
		PlayerPrefs.SetFloat ("Money", CurrentMoney + MoneyToWrite);
		GUI.Label (new Rect (Screen.width / 3, 20, Screen.width / 4 - 10, 120), "Поздравляем", guiStyle_Task);
		if (GUI.Button (new Rect (Screen.width / 2- 50, Screen.height-100, 100, 80), btnOk,guiStyle_Button)) {
			Application.LoadLevel ("ChooseLVL");
		}
	}

	/// <summary>
	/// Called each physics step after Motion, so overrides see this step's dist and vel; levels set
	/// MoneyToWrite and Finish here.
	/// </summary>
	protected virtual void EndLevel()
	{
	}

	/// <summary>
	/// Shows Task in the shared window; OK clears ShowTask, so OnGUI starts drawing and reading the
	/// control buttons.
	/// </summary>
	void DoMyWindow(int windowID) {

		guiStyle_Task.fontSize = 25;
		GUI.Label (new Rect (10, 20, ChooseEpisode.windowRect.width - 20, ChooseEpisode.windowRect.height - 120), Task, guiStyle_Task);
		if (GUI.Button (new Rect (Screen.width / 2- 50, Screen.height-100, 100, 80), btnOk,guiStyle_Button)) {
			ShowTask = false;
		}
	}
}
