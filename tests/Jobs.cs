/*
 * Runs the game through Program's command lines and checks the loaded scene's objects, the saved
 * preferences and the printed output. Each test gets a new instance, whose constructor captures
 * output, empties PlayerPrefs, clears the static flags and loads Main afresh. Level and Deliver
 * bundle the command sequences most tests share. On, Held and Shown read state through
 * Program.Find. Many tests wait just short of a delay and then the rest, which pins its exact
 * length at 30 frames a second.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, then the rules they rest on; each drives the scenes as example/ builds
/// them, with its commands. The game keeps static state, so the tests of this one class run one at a time.
/// </summary>
public class Jobs {
	/// <summary>
	/// Receives every printed line, such as the ad, url, quit and scene lines, so that tests can
	/// search it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public Jobs () {
		System.Console.SetOut (output);
		// These flags are static and outlive a test, so they are reset before Main loads; with
		// PlayerPrefs empty, GetInt returns 0 for every key until a test sets one.
		PlayerPrefs.stored.Clear ();
		Drop_Point.chk = Box.box_fail = false;
		Program.Start ();
	}

	static void Run (params string[] lines) {
		foreach (var line in lines) {
			Program.Command (line);
		}
	}

	static void Level (int level, params string[] inStore) {
		// Goes from Main to Store, where inStore runs (for example Right clicks to choose a
		// truck). Select then opens Controls, the level is picked, and OK starts the one-second
		// load that wait 1 covers.
		Run ("click Play");
		Run (inStore);
		Run ("click Select", "click Level" + level, "click OK", "wait 1");
	}

	static void Deliver () {
		// Pick_Point holds the truck five seconds before the check trigger comes on, and the
		// complete panel needs one more second.
		Run ("enter Pick_Point", "wait 5", "enter check", "wait 1");
	}

	static bool On (string name) {
		// Find returns null for a name missing from the loaded scene, so these helpers then throw
		// and the test fails.
		return Program.Find (name).activeInHierarchy;
	}

	static bool Held (string truck) {
		return Program.Find (truck).GetComponent<Rigidbody> ().isKinematic;
	}

	static string Shown (string name) {
		return Program.Find (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void MainMenuOpensStoreConfirmsQuitAndOpensPages () {
		Run ("click Exit");
		Assert.True (On ("exit") && !On ("main"));
		Assert.Contains ("ad: ShowLevelPauseCompleteQuitAds Quit", output.ToString ());
		Run ("click No");
		Assert.True (On ("main") && !On ("exit"));
		Run ("click Rate", "click More", "click privacy", "click Yes");
		Assert.Contains ("open url: https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Contains ("open url: https://play.google.com/store/apps/developer?id=", output.ToString ());
		Assert.Contains ("open url: http://games.example/privacy-policy.html\nquit\n", output.ToString ());
		Run ("click Play");
		Assert.Equal ("Store", Engine.scene);
	}

	[Fact]
	public void StorePagesTrucksAndSellsThemForTheirPrices () {
		PlayerPrefs.SetInt ("Totalcoin", 1500);
		Run ("click Play", "click Right");
		Assert.Equal ("1500", Shown ("cointxt"));
		Assert.True (On ("truck2") && On ("locked") && On ("prize2") && On ("purchase"));
		Assert.False (On ("truck1") || On ("select"));
		// Buying truck2 out of 1500 leaves 1000, and truck3 then takes the remaining 1000, so both
		// T2 and T3 end up set.
		Run ("click Purchase");
		Assert.Equal ("1000", Shown ("cointxt"));
		Assert.True (On ("p_thnk") && On ("Unlocked") && On ("select"));
		Run ("click Right");
		Assert.True (On ("truck3") && On ("prize3") && !On ("right") && !On ("select"));
		Run ("click Purchase");
		Assert.Equal (0, PlayerPrefs.GetInt ("Totalcoin"));
		Assert.Equal (2, PlayerPrefs.GetInt ("T2") + PlayerPrefs.GetInt ("T3"));
		Run ("click Left", "click Left");
		Assert.True (On ("truck1") && On ("free") && !On ("left"));
		Run ("click Back");
		Assert.Equal ("Main", Engine.scene);
		Run ("click Play", "click Select");
		Assert.Equal ("Controls", Engine.scene);
	}

	[Theory]
	[InlineData ("Buton", false, false)]
	[InlineData ("Stering", true, false)]
	[InlineData ("Tilt", false, true)]
	public void ControlModeSetsSteeringOnTheNextGameplayStart (string button, bool wheel, bool accelerometer) {
		// The flags start opposite to the expected ones, so a pass proves that Gameplay's start
		// wrote both.
		RCC_Settings.instance.useSteeringWheelForSteering = !wheel;
		RCC_Settings.instance.useAccelerometerForSteering = !accelerometer;
		Run ("click Play", "click Select", "click " + button, "click Level1", "click OK", "wait 1");
		Assert.Equal ("Gameplay", Engine.scene);
		Assert.Equal (wheel, RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.Equal (accelerometer, RCC_Settings.instance.useAccelerometerForSteering);
	}

	[Fact]
	public void LevelSelectUnlocksTheNextLevelShowsItsTextAndLoadsIt () {
		PlayerPrefs.SetInt ("lv1", 1);
		Run ("click Play", "click Select", "click Back");
		Assert.Equal ("Store", Engine.scene);
		Run ("click Select");
		Assert.True (!On ("lv_2") && On ("lv_3"));
		Run ("click Level2");
		Assert.True (On ("instruction") && On ("text1") && !On ("text"));
		// Level 2 shows text1. After OK, 0.9 seconds leaves Controls loaded with Loading on, and
		// 0.1 more, three frames, reaches Gameplay.
		Run ("click OK", "wait 0.9");
		Assert.True (On ("Loading") && !On ("instruction"));
		Assert.Equal ("Controls", Engine.scene);
		Run ("wait 0.1");
		Assert.Equal ("Gameplay", Engine.scene);
		Assert.True (On ("lvl2") && !On ("lvl1"));
	}

	[Fact]
	public void LevelStartsWithTheChosenTruckAndPoseThenFailsWhenTimeRunsOut () {
		Level (4, "click Right", "click Right");
		Assert.True (On ("truck3") && On ("lvl4"));
		Assert.False (On ("truck1") || On ("truck2"));
		Assert.Equal (new Vector3 (107.35f, 3f, -21.27f), Program.Find ("truck3").transform.position);
		Assert.Equal ("03:18", Shown ("TimeDisplay"));
		// Level 4's clock starts at 03:18, that is 198 seconds; 199 seconds later it reads 00:00,
		// yet fail shows only after 1.1 seconds more.
		Run ("wait 199");
		Assert.Equal ("00:00", Shown ("TimeDisplay"));
		Assert.False (On ("fail"));
		Run ("wait 1.1");
		Assert.True (On ("fail"));
	}

	[Fact]
	public void CountdownShowsTheMinutesAndSecondsLeft () {
		Level (1);
		Assert.Equal ("01:29", Shown ("TimeDisplay"));
		// Each wait is subtracted from the shown time: 01:29 less 29 seconds is 01:00, then 00:59,
		// then 00:09 after 50 more, and 00:00 after 9; Next restarts at level 2's 02:00.
		foreach (var (seconds, shown) in new[] { ("29", "01:00"), ("1", "00:59"), ("50", "00:09"), ("9", "00:00") }) {
			Run ("wait " + seconds);
			Assert.Equal (shown, Shown ("TimeDisplay"));
		}
		Run ("click Next");
		Assert.Equal ("02:00", Shown ("TimeDisplay"));
	}

	[Fact]
	public void PickUpHoldsTheTruckFiveSecondsThenLoadsTheCargo () {
		Level (1);
		Assert.True (On ("Drop_create") && !On ("Pick_create"));
		Run ("enter Pick_Point");
		Assert.True (Held ("truck1") && On ("img"));
		Assert.False (On ("maincamera") || On ("check"));
		// 4.9 seconds is 147 frames and the truck is still held; the 150th frame ends the
		// five-second hold, releases the truck and shows the cargo and check.
		Run ("wait 4.9");
		Assert.True (Held ("truck1") && !On ("check"));
		Run ("wait 0.1");
		Assert.False (Held ("truck1") || On ("img") || On ("Pick_Point") || On ("Drop_create"));
		Assert.True (On ("check") && On ("maincamera") && On ("Pick_create") && On ("Pick_create2"));
	}

	[Fact]
	public void DeliveryShowsTheCompletePanelAndPaysOneHundred () {
		PlayerPrefs.SetInt ("Totalcoin", 300);
		Level (1);
		// Entering check pays at once, so 300 plus 100 gives 400, and it records lv1; the complete
		// panel and the truck's release wait one second.
		Run ("enter Pick_Point", "wait 5", "enter check");
		Assert.True (Held ("truck1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("lv1"));
		Assert.Equal (400, PlayerPrefs.GetInt ("Totalcoin"));
		Run ("wait 0.9");
		Assert.False (On ("complete"));
		Run ("wait 0.1");
		Assert.True (On ("complete") && !Held ("truck1"));
	}

	[Fact]
	public void CargoFallingOntoTheGroundFailsTheRun () {
		Level (1);
		Run ("enter Pick_Point", "wait 5", "enter Pick_create Ground", "wait 1");
		Assert.True (On ("fail") && !On ("complete"));
	}

	[Fact]
	public void PauseSlowsTimeAndResumeUndoesIt () {
		Level (1);
		// Pause sets the time scale to 0.0001, so 60 frames add only 0.006 frames of game time and
		// the clock stays at 01:29.
		Run ("click Pause", "wait 2");
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Equal ("01:29", Shown ("TimeDisplay"));
		Assert.True (On ("pause") && !On ("rcc_panel") && !On ("rcc_camera"));
		Assert.Contains ("ad: ShowLevelPauseCompleteQuitAds Pause", output.ToString ());
		Run ("click Resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (!On ("pause") && On ("rcc_panel") && On ("rcc_camera"));
	}

	[Fact]
	public void AfterARunNextRestartAndHomeClearTheRun () {
		Level (1);
		Deliver ();
		Run ("click Next", "wait 1");
		Assert.True (On ("lvl2") && !On ("complete"));
		Deliver ();
		Run ("click Restart", "wait 1");
		Assert.True (On ("lvl2") && !On ("complete"));
		// Home clears the three flags at once, yet Main loads only after three seconds, so 2.9
		// seconds still leaves Gameplay loaded.
		Run ("enter Pick_Point", "wait 5", "enter check", "enter Pick_box Ground", "click Rate", "click Home");
		Assert.False (Pick_Point.count || Drop_Point.chk || Box.box_fail);
		Assert.Contains ("open url: https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.True (On ("loading") && !On ("complete"));
		Run ("wait 2.9");
		Assert.Equal ("Gameplay", Engine.scene);
		Run ("wait 0.1");
		Assert.Equal ("Main", Engine.scene);
	}

	[Fact]
	public void HornShowsAndHidesTheHorn () {
		Level (1);
		Run ("click Horn");
		Assert.True (On ("click"));
		Run ("click Horn1");
		Assert.False (On ("click"));
	}

	[Fact]
	public void PropsSpinFollowOpenAndSwitchLights () {
		Level (1);
		var wheel = Program.Find ("Move_Wheel").transform.rotation;
		var wheel1 = Program.Find ("Move_Wheel1").transform.rotation;
		// The single frame of move turns Move_Wheel 5 degrees about X and Move_Wheel1 5 degrees
		// about Y, and puts TractorPoint at the tractor's x and z with y at 240.
		Run ("move Tractor 10 3 20");
		Assert.Equal (wheel * Quaternion.Euler (5, 0, 0), Program.Find ("Move_Wheel").transform.rotation);
		Assert.Equal (wheel1 * Quaternion.Euler (0, 5, 0), Program.Find ("Move_Wheel1").transform.rotation);
		Assert.Equal (new Vector3 (10, 240, 20), Program.Find ("TractorPoint").transform.position);
		Run ("enter OPenDoor", "enter Trafiic_Light");
		Assert.True (Program.Find ("Door").GetComponent<Animator> ().enabled);
		Assert.True (On ("red") && !On ("green"));
		// The light stays red for five seconds, then turns green with gren_txt, which hides half a
		// second later.
		Run ("wait 4.9");
		Assert.True (On ("red"));
		Run ("wait 0.1");
		Assert.True (!On ("red") && On ("green") && On ("gren_txt"));
		Run ("wait 0.5");
		Assert.False (On ("gren_txt"));
	}

	[Fact]
	public void DeliveryInTheFrameOfAFailureWinsAndPaysOnce () {
		Level (1);
		Run ("enter Pick_Point", "wait 5");
		// The message is sent directly, so no frame runs between the cargo fall and the delivery.
		// Both flags are set before the same frame, and the run completes and pays 100 once.
		Engine.Send (Program.Find ("Pick_create").GetComponent<Box> (), "OnTriggerEnter", Program.Find ("Ground").GetComponent<Collider> ());
		Run ("enter check", "wait 2");
		Assert.True (On ("complete") && !On ("fail"));
		Assert.Equal (100, PlayerPrefs.GetInt ("Totalcoin"));
	}

	[Fact]
	public void PurchaseWithTooFewCoinsShowsLowBalanceAndChangesNothing () {
		PlayerPrefs.SetInt ("Totalcoin", 499);
		// 499 is below truck2's 500 and 999 is below truck3's 1000, so the coins, T2 and T3 stay
		// unchanged; lowbal is gone within two seconds.
		Run ("click Play", "click Right", "click Purchase");
		PlayerPrefs.SetInt ("Totalcoin", 999);
		Run ("click Right", "click Purchase");
		Assert.True (On ("lowbal") && !On ("p_thnk") && !On ("select"));
		Assert.Equal (999, PlayerPrefs.GetInt ("Totalcoin"));
		Assert.Equal (0, PlayerPrefs.GetInt ("T2") + PlayerPrefs.GetInt ("T3"));
		Run ("wait 2");
		Assert.False (On ("lowbal"));
	}

	[Fact]
	public void OnlyThePlayerSetsOffTriggersAndOnlyTheGroundFailsCargo () {
		Level (1);
		// With Ground as the entering object, none of these triggers reacts.
		Run ("enter OPenDoor Ground", "enter Trafiic_Light Ground", "enter Pick_Point Ground");
		Assert.False (Program.Find ("Door").GetComponent<Animator> ().enabled || On ("red") || Held ("truck1"));
		Run ("wait 5");
		Assert.True (On ("Pick_Point") && !On ("check"));
		// Here check meets Ground and the cargo meets the truck, so neither complete nor fail
		// follows.
		Run ("enter Pick_Point", "wait 5", "enter check Ground", "enter Pick_create", "wait 1");
		Assert.False (On ("complete") || On ("fail"));
	}
}
