/*
 * Same goal as level three around obstacles, with unlimited fuel: coming within 3 units of Target
 * in X and Y pays 10 and raises progress to at least 4.
 */
using UnityEngine;

public class EngineEp1Lvl4 : Engine {

		public bool StartTaget;
		public bool ExecuteTarget;
		public bool Target1, Target2;

	protected override void localStart ()
	{
		Task = "Достигните цели, обходя препятствия.";
	}

	protected override void EndLevel()
	{
		if (Target1 == false) {
			if (dist <= 3f) {
				MoneyToWrite = 10f;
				if (PlayerPrefs.GetInt ("NumComleteEp") < 4) {
					PlayerPrefs.SetInt ("NumComleteEp", 4);
				}
				Finish = true;
			}
		}

	}
}
