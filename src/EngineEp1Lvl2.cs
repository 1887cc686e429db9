/*
 * Speed level: SecondLvl shows the main engine and keeps velocity in vel while skipping distance;
 * the 100 fuel is not enforced. Reaching speed 20 pays 2 and raises progress to at least 2.
 */
using UnityEngine;

public class EngineEp1Lvl2 : Engine {

	public bool StartTaget;
	public bool ExecuteTarget;
	public bool Target1, Target2;

	private int TimeToEnd;

	protected override void localStart ()
	{
		SecondLvl = true;
		Task = "В этой миссии вы будете продолжать учиться управлять своим кораблем.\nЗадача: Нажимая на кнопку Управления двигателем достигните скорости 20 или более.";
		Fuel = 100f;
	}

	protected override void EndLevel()
	{
		if (Target1 == false) {
			if (vel.magnitude >= 20f) {
				MoneyToWrite = 2f;
				if (PlayerPrefs.GetInt ("NumComleteEp") < 2) {
					PlayerPrefs.SetInt ("NumComleteEp", 2);
				}
				Finish = true;
			}
		}

	}
}
