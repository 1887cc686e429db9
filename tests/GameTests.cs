// The game played through the host program's scenes, frames and typed input.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	// Touch points in screen pixels (y from the bottom) on the 800x480 screen's control buttons.
	const string Left = "50,160", Right = "750,160", Main = "750,60", Brake = "50,60";
	const string Ok = "click 400,420";

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
	}

	static string Play (string scene, params string[] commands)
	{
		Host.Load (scene);
		string screen = Host.Run ("wait 1");
		foreach (string command in commands) {
			screen = Host.Run (command);
		}
		return screen;
	}

	static string[] Buttons (string screen)
	{
		return Regex.Matches (screen, @"^button \(.*?\) (.*)$", RegexOptions.Multiline).Select (m => m.Groups[1].Value).ToArray ();
	}

	static Rigidbody Ship { get { return PlayerLoop.components.OfType<Rigidbody> ().Single (); } }
	static float Turn { get { return Ship.transform.rotation.eulerAngles.z; } }

	[Fact]
	public void LevelChoiceOffersOnePastProgressAndRestartReloadsTheChoice ()
	{
		Assert.Equal (new[] { "1" }, Buttons (Play ("ChooseLVL")));
		PlayerPrefs.SetInt ("NumComleteEp", 3);
		Assert.Equal (new[] { "1", "2", "3", "4" }, Buttons (Play ("ChooseLVL")));
		PlayerPrefs.SetInt ("NumComleteEp", 9);
		Assert.Equal (9, Buttons (Play ("ChooseLVL")).Length);

		Play ("ChooseLVL", "click 400,80");
		Assert.Equal ("Ep1Lvl2", Host.Scene);
		Host.Run ("hold Esc 1");
		Assert.Contains ("scene Ep1Lvl2", Host.Run ("click 400,90"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void BriefingShowsTheTaskAndOkShowsTheControls ()
	{
		string screen = Play ("Ep1Lvl1");
		Assert.Contains ("window (0, 0, 800, 480) Task", screen);
		Assert.Contains ("Поверните корабль на 360 градусов", screen);
		Host.Run (Ok);
		screen = Host.Run ("wait 1");
		Assert.DoesNotContain ("window", screen);
		Assert.Contains ("btn_left", screen);
		Assert.DoesNotContain ("btn_forward", screen);

		screen = Play ("Ep1Lvl2", Ok, "wait 1");
		Assert.Contains ("btn_forward", screen);
		Assert.DoesNotContain ("btn_stop", screen);
		PlayerPrefs.SetFloat ("KoefBreaker", 1.1f);
		Assert.Contains ("texture (0, 369.6, 105.6, 105.6) btn_stop", Play ("Ep1Lvl2", Ok, "wait 1"));
	}

	[Fact]
	public void TouchControlsTurnPushAndBrakeTheShip ()
	{
		PlayerPrefs.SetFloat ("KoefBreaker", 1.1f);
		PlayerPrefs.SetFloat ("KoefBreakerFuel", 0.95f);
		Play ("Ep1Lvl3", Ok, "touch " + Right + " 30");
		Assert.InRange (Turn, 1f, 90f);
		Play ("Ep1Lvl3", Ok, "touch " + Left + " 30");
		Assert.InRange (Turn, 270f, 359f);

		Assert.Contains ("emitting: PSmain PSmain2", Play ("Ep1Lvl3", Ok, "touch " + Main + " 50"));
		Assert.InRange (Ship.velocity.y, 4.5f, 5.5f);
		Assert.InRange (System.Math.Abs (Ship.velocity.x), 0f, 0.01f);
		float speed = Ship.velocity.magnitude;
		Host.Run ("touch " + Brake + " 10");
		Assert.True (Ship.velocity.magnitude < speed * 0.9f);

		Assert.Contains ("emitting: PSmain PSmain2 PSLeft", Host.Run ("touch " + Left + " " + Main + " 2"));
		Assert.EndsWith ("emitting:\n", Host.Run ("wait 2"));
		Assert.Equal (0f, Ship.drag);
	}

	[Fact]
	public void MissionOneEndsAfterAFullTurnEitherWay ()
	{
		foreach (string button in new[] { Right, Left }) {
			PlayerPrefs.DeleteAll ();
			string screen = Play ("Ep1Lvl1", Ok);
			for (int i = 0; i < 10 && !screen.Contains ("Уровень пройден"); i++) {
				screen = Host.Run ("touch " + button + " 50");
			}
			Assert.Contains ("window (0, 0, 800, 480) Уровень пройден", screen);
			Host.Run ("wait 5");
			Assert.Equal (1, PlayerPrefs.GetInt ("NumComleteEp"));
			Assert.Equal (1f, PlayerPrefs.GetFloat ("Money"));
		}
	}

	[Fact]
	public void MissionTwoEndsAtSpeedTwenty ()
	{
		Assert.DoesNotContain ("Уровень пройден", Play ("Ep1Lvl2", Ok, "touch " + Main + " 195"));
		Assert.Contains ("Уровень пройден", Host.Run ("touch " + Main + " 10"));
		Assert.Equal (2, PlayerPrefs.GetInt ("NumComleteEp"));
		Assert.Equal (2f, PlayerPrefs.GetFloat ("Money"));
	}

	[Fact]
	public void MissionsThreeAndFourEndNearTheTargetAndNeverLowerProgress ()
	{
		Assert.DoesNotContain ("Уровень пройден", Play ("Ep1Lvl3", "hold W 100", "wait 60"));
		Assert.Contains ("Уровень пройден", Host.Run ("wait 40"));
		Assert.Equal (3, PlayerPrefs.GetInt ("NumComleteEp"));
		Assert.Equal (5f, PlayerPrefs.GetFloat ("Money"));
		Play ("Ep1Lvl4", "hold W 100", "wait 100");
		Assert.Equal (4, PlayerPrefs.GetInt ("NumComleteEp"));
		Assert.Equal (15f, PlayerPrefs.GetFloat ("Money"));

		PlayerPrefs.SetInt ("NumComleteEp", 9);
		Play ("Ep1Lvl3", "hold W 100", "wait 100");
		Assert.Equal (9, PlayerPrefs.GetInt ("NumComleteEp"));
	}

	[Fact]
	public void FinishWindowOkGoesToTheLevelChoice ()
	{
		Play ("Ep1Lvl3", "hold W 100", "wait 100", Ok, Ok);
		Assert.Equal ("ChooseLVL", Host.Scene);
	}

	[Fact]
	public void PauseMenuFreezesTheGameUntilAButtonIsPressed ()
	{
		Assert.Contains ("btn_pause_resume", Play ("Ep1Lvl3", "hold W 10", "hold W+Esc 1"));
		Vector3 frozen = Ship.transform.position;
		Host.Run ("hold W 10");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (frozen, Ship.transform.position);
		Host.Run ("click 400,215");
		Assert.Equal (1f, Time.timeScale);
		Assert.DoesNotContain ("btn_pause_resume", Host.Run ("wait 1"));
		Assert.NotEqual (frozen, Ship.transform.position);

		Host.Run ("background");
		Assert.Equal (0f, Time.timeScale);
		Host.Run ("click 400,340");
		Assert.Equal ("ChooseLVL", Host.Scene);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ShopSellsFuelAndBrakeUpgradesAtRisingPrices ()
	{
		string screen = Play ("Shop", "click 200,200");
		Assert.Contains ("будет стоить 50 монет", screen);
		Assert.DoesNotContain ("Buy", Buttons (screen));
		Host.Run ("click 700,380");
		Assert.Contains ("Fuel", Buttons (Host.Run ("wait 1")));
		Host.Run ("click 760,10");
		Assert.Contains ("Money:50", Host.Run ("click 200,200"));
		Host.Run ("click 50,400");
		Assert.Equal (1.2f, PlayerPrefs.GetFloat ("KoefFuel"));
		Assert.Contains ("будет стоить 150 монет", Host.Run ("click 200,200"));
		Host.Run ("click 700,380");
		for (int i = 0; i < 3; i++) {
			Host.Run ("click 760,10");
		}
		Host.Run ("click 200,200");
		Host.Run ("click 50,400");
		Assert.Equal (0f, PlayerPrefs.GetFloat ("Money"));
		Assert.Equal (1.44f, PlayerPrefs.GetFloat ("KoefFuel"), 4);

		for (int i = 0; i < 12; i++) {
			Host.Run ("click 760,10");
		}
		Host.Run ("click 600,200");
		Host.Run ("click 50,400");
		Assert.Equal (1.1f, PlayerPrefs.GetFloat ("KoefBreaker"));
		Assert.Equal (0.95f, PlayerPrefs.GetFloat ("KoefBreakerFuel"));
		Assert.Contains ("будет стоить 500 монет", Host.Run ("click 600,200"));
		Host.Run ("click 50,400");
		Assert.Equal (1.21f, PlayerPrefs.GetFloat ("KoefBreaker"), 4);
		Assert.Equal (0f, PlayerPrefs.GetFloat ("Money"));

		Host.Run ("click 760,60");
		Assert.Equal (0f, PlayerPrefs.GetFloat ("KoefBreaker"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("KoefFuel"));
		Host.Run ("hold Esc 1");
		Assert.Equal ("Start", Host.Scene);
	}

	[Fact]
	public void StatusBarShowsWhatEachMissionTracks ()
	{
		string screen = Play ("Ep1Lvl1");
		Assert.DoesNotContain ("Speed:", screen);
		Assert.DoesNotContain ("Dist:", screen);
		screen = Play ("Ep1Lvl2");
		Assert.Contains ("Speed:0", screen);
		Assert.DoesNotContain ("Dist:", screen);
		for (int mission = 3; mission <= 9; mission++) {
			screen = Play ("Ep1Lvl" + mission);
			Assert.Contains ("Dist:30", screen);
			Assert.Equal (mission >= 5, screen.Contains ("Fuel:10"));
		}
	}

	[Theory]
	[InlineData (5, 20f)]
	[InlineData (6, 40f)]
	[InlineData (7, 80f)]
	[InlineData (8, 100f)]
	[InlineData (9, 150f)]
	public void FuelMissionsRunDryAndEndNearTheTarget (int mission, float coins)
	{
		string screen = Play ("Ep1Lvl" + mission, Ok, "touch " + Main + " 110");
		Assert.Contains ("Fuel:0", screen);
		Assert.EndsWith ("emitting:\n", screen);
		Assert.InRange (Ship.velocity.magnitude, 9.9f, 10.2f);
		Assert.DoesNotContain ("Уровень пройден", screen);
		Host.Run ("wait 100");
		Assert.Equal (mission, PlayerPrefs.GetInt ("NumComleteEp"));
		Assert.Equal (coins, PlayerPrefs.GetFloat ("Money"));
	}

	[Fact]
	public void TankUpgradeFillsTheFuelMissionsTank ()
	{
		Play ("Shop", "click 760,10", "click 200,200", "click 50,400");
		Assert.Contains ("Fuel:12", Play ("Ep1Lvl5"));
	}

	[Fact]
	public void ObstacleWalksItsPointsAndStartsAgain ()
	{
		Play ("Ep1Lvl4");
		Traectory traectory = PlayerLoop.components.OfType<Traectory> ().Single ();
		string visited = "";
		for (int frame = 0; frame < 1500; frame++) {
			Host.Run ("wait 1");
			if (!visited.EndsWith (traectory.i.ToString ())) {
				visited += traectory.i;
			}
		}
		Assert.StartsWith ("12301230", visited);
	}
}
