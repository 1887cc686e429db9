/*
 * Obstacle level with limited fuel: StartFuel × KoefFuel, 10 × 1 = 10 by default, lasts 100
 * main-engine steps, and ShowFuel stops thrusters at 0. Reaching within 3 units pays 20, progress
 * 5.
 */
using UnityEngine;
public class EngineEp1Lvl5 : Engine {

	public bool Target1;

	protected override void localStart ()
	{
		Fuel = StartFuel * KoefFuel;
		ShowFuel = true;
		Task = "Достигните цели, обходя препятствия.";
	}

	void Update()
	{
	}

	protected override void EndLevel()
	{
		if (Target1 == false) {
			if (dist <= 3f) {
				if (PlayerPrefs.GetInt ("NumComleteEp") < 5) {
					PlayerPrefs.SetInt ("NumComleteEp", 5);
				}
				MoneyToWrite = 20f;
				Finish = true;
			}
		}

	}
}
