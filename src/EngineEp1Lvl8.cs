/*
 * Fuel-limited obstacle level: it starts with StartFuel × KoefFuel and thrusters stop at 0. Coming
 * within 3 units of Target pays 100 and raises progress to 8.
 */
using UnityEngine;
public class EngineEp1Lvl8 : Engine {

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
				if (PlayerPrefs.GetInt ("NumComleteEp") < 8) {
					PlayerPrefs.SetInt ("NumComleteEp", 8);
				}
				MoneyToWrite = 100f;
				Finish = true;
			}
		}

	}
}
