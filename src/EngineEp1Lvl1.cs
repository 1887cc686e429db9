/*
 * Tutorial level where the ship must turn a full circle with the rotate buttons, passing four
 * heading checkpoints in order. FirstLvL hides the main engine, and the 1000 fuel is not enforced
 * since ShowFuel stays off. EndLevel, run each physics step, watches the z angle and raises
 * ExecuteTarget when the ship enters the next checkpoint window. Update, run each frame, consumes
 * that flag and advances Target1 through Target4; reaching Target4 finishes the level.
 */
using UnityEngine;

public class EngineEp1Lvl1 : Engine {

	public GameObject thisGO;
	public bool StartTaget;
	public bool ExecuteTarget;
	public bool Target1, Target2,Target3,Target4;

	private int TimeToEnd;
	CountDownTimer cdt = new CountDownTimer();

	protected override void localStart ()
	{
		FirstLvL = true;
		Task = "В этой мисси вы будете учиться управлять своим кораблем.\nЗадача: Поверните корабль на 360 градусов,нажмая на кнопки поворота.";
		Fuel = 1000f;
	}

	void Update()
	{
		

		if (StartTaget == true) {
			cdt.StartTimer (5);
			StartTaget = false;
		}
		if (ExecuteTarget == false) {
			cdt.StopTimer ();
		}
		if (ExecuteTarget == true) {
			
			ExecuteTarget = false;
			// Checked from last to first so each call advances one target: with Target1 true and
			// Target2 false, only the Target2 step fires, because the Target3 and Target4 tests
			// ran before Target2 was set.
			if (Target3 == true && Target4 == false) {
				Target4 = true;
			}
			if (Target2 == true && Target3 == false) {
				Target3 = true;
			}
			if (Target1 == true && Target2 == false) {
				Target2 = true;
			}
			if (Target1 == false) {
				Target1 = true;
			}
		}

	}

	protected override void EndLevel()
	{
		// eulerAngles.z lies in 0..360, so each checkpoint is a ±10 degree window and the one at 0
		// spans both ends, above 350 or below 10.
		Vector3 rot = thisRigidBody.transform.rotation.eulerAngles;
		// The right button's positive torque raises z, so its checkpoints run 90, 180, 270, 0; the
		// left block runs 270, 180, 90, 0. Both blocks run once both buttons have been touched.
		if (RightPressed == true) {
			if (rot.z > 80f && rot.z < 100f) {
				if (ExecuteTarget == false && Target1 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			// Leaving the window before Update consumes the flag cancels that checkpoint.
			if (Target1 == false && ExecuteTarget == true) {
				if (rot.z < 80f || rot.z > 100f) {
					ExecuteTarget = false; 
				}
			}
			if (rot.z > 170f && rot.z < 190f) {
				if (ExecuteTarget == false && Target1 == true && Target2 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target1 == true && Target2 == false && ExecuteTarget == true) {
				if (rot.z < 170f || rot.z > 190f) {
					ExecuteTarget = false; 
				}
			}
			if (rot.z > 260f && rot.z < 280f) {
				if (ExecuteTarget == false && Target2 == true && Target3 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target2 == true && Target3 == false && ExecuteTarget == true) {
				if (rot.z < 260f || rot.z > 280f) {
					ExecuteTarget = false; 
				}
			}
			if (rot.z > 350f  && rot.z <= 360f || rot.z >= 0f  && rot.z < 10f) {
				if (ExecuteTarget == false && Target3 == true && Target4 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target3 == true && Target4 == false && ExecuteTarget == true) {
				if (rot.z <= 350f  || rot.z > 360f) {
					if (rot.z < 0f  || rot.z >= 10f) {
						ExecuteTarget = false; 
					}
				}
			}
		}
		if (LeftPressed == true) {
			if (rot.z > 260f && rot.z < 280f) {
				if (ExecuteTarget == false && Target1 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target1 == false && ExecuteTarget == true) {
				if (rot.z < 260f || rot.z > 280f) {
					ExecuteTarget = false; 
				}
			}
			if (rot.z > 170f && rot.z < 190f) {
				if (ExecuteTarget == false && Target1 == true && Target2 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target1 == true && Target2 == false && ExecuteTarget == true) {
				if (rot.z < 170f || rot.z > 190f) {
					ExecuteTarget = false; 
				}
			}
			if (rot.z > 80f && rot.z < 100f) {
				if (ExecuteTarget == false && Target2 == true && Target3 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target2 == true && Target3 == false && ExecuteTarget == true) {
				if (rot.z < 80f || rot.z > 100f) {
					ExecuteTarget = false; 
				}
			}
			if (rot.z > 350f  && rot.z <= 360f || rot.z >= 0f  && rot.z < 10f) {
				if (ExecuteTarget == false && Target3 == true && Target4 == false) {
					ExecuteTarget = true;
					StartTaget = true;
				}
			}
			if (Target3 == true && Target4 == false && ExecuteTarget == true) {
				if (rot.z <= 350f  || rot.z > 360f) {
					if (rot.z < 0f  || rot.z >= 10f) {
						ExecuteTarget = false; 
					}
				}
			}
		}
		// Reward 1; the completed-level count is only raised, never lowered, so replaying earlier
		// levels keeps later progress.
		if (Target4 == true) {
			MoneyToWrite = 1f;
			if (PlayerPrefs.GetInt ("NumComleteEp") < 1) {
				PlayerPrefs.SetInt ("NumComleteEp", 1);
			}
			Finish = true;
		}

	}
}
