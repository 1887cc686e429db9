/*
 * Target level with no flags set, so Motion tracks dist and fuel is unlimited. Getting within 3
 * units of Target in X and Y pays 5 and raises progress to at least 3.
 */
using UnityEngine;

public class EngineEp1Lvl3 : Engine {

	public bool StartTaget;
	public bool ExecuteTarget;
	public bool Target1, Target2;

	private int TimeToEnd;

	protected override void localStart ()
	{
		Task = "В этой миссии Вам необходимо добраться до цели. Направление к цели показывает стрелка в левом верхнем углу. Точное расстояние написано выше.";
	}

	protected override void EndLevel()
	{
		if (Target1 == false) {
			// Motion runs before EndLevel in the same step, so dist is current here.
			if (dist <= 3f) {
				MoneyToWrite = 5f;
				if (PlayerPrefs.GetInt ("NumComleteEp") < 3) {
					PlayerPrefs.SetInt ("NumComleteEp", 3);
				}
				Finish = true;
			}
		}

	}
}
