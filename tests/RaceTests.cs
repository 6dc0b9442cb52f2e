/*
 * Drives level 1, the race, and checks the car, traffic, pick-ups, clock and checkpoints through
 * fields of GameManager and Car_Controller, the scene's named objects and the printed sound lines.
 * Race starts the level and fills gm, cc and car; QuietRace also cancels the spawners. Traffic,
 * PickUpAhead and LaneOf then set up the road by hand, relative to the car. Time moves by single
 * frames through Host.Frame or by "wait" commands, and many tests first wait 2.6 seconds, by which
 * time the start countdown has given way to the controls.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests {
	/// <summary>
	/// Set by FindRaceObjects; a test that reaches the race from the menu instead of through Race
	/// must call it once the level has loaded.
	/// </summary>
	GameManager gm;
	Car_Controller cc;
	Transform car;

	void Race (params string[] prefs) {
		Play.Start (1, prefs);
		FindRaceObjects ();
	}

	void FindRaceObjects () {
		gm = Play.Get<GameManager> ("GameManager");
		cc = Play.Get<Car_Controller> ("Player");
		car = cc.transform;
	}

	// Stops the spawners of traffic, coins and pick-ups, so that only what the test puts on the
	// road meets the car.
	void QuietRace (params string[] prefs) {
		Race (prefs);
		gm.CancelInvoke ("EnemyCall");
		gm.CancelInvoke ("Coins_Distributor");
		gm.CancelInvoke ("CallBoost");
	}

	// Puts a pooled car on the road ahead of the player's car, as EnemyCall does.
	EnemyCarAI Traffic (int index, float ahead, float z) {
		GameObject enemy = gm.EnemyCars[index];
		enemy.SetActive (true);
		enemy.transform.rotation = Quaternion.Euler (0, 270, 0);
		// ahead is an offset along x from the player's car, while z is an absolute lane position
		// such as 0 (the start lane), 4 or 8.
		enemy.transform.position = new Vector3 (car.position.x + ahead, 0, z);
		enemy.GetComponent<EnemyCarAI> ().Speed = 50;
		return enemy.GetComponent<EnemyCarAI> ();
	}

	// Puts a pick-up on the road 3 above the player's lane, as the pick-up spawners do.
	GameObject PickUpAhead (int index, float ahead) {
		GameObject pickUp = gm.PickUps[index];
		pickUp.SetActive (true);
		pickUp.transform.position = car.position + new Vector3 (ahead, 3, 0);
		// Pick-ups that carry EnemyCarAI, such as the ramp at index 3, get the speed 55.5 that a
		// later push must leave unchanged.
		if (pickUp.GetComponent<EnemyCarAI> ()) {
			pickUp.GetComponent<EnemyCarAI> ().Speed = 55.5f;
		}
		return pickUp;
	}

	// Moves the player's car into the lane that the object was spawned on.
	void LaneOf (GameObject go) {
		// FindIndex gives the lane whose z lies within 0.1 of the object's, or -1 if none does. In
		// the steering test, index 0 lies at z 8, 2 at the start lane z 0 and 4 at z -8.
		gm.Pos_num = Array.FindIndex (gm.PlayerPositions, lane => Math.Abs (lane.transform.position.z - go.transform.position.z) < 0.1f);
		car.position = new Vector3 (car.position.x, 0, go.transform.position.z);
	}

	int Shown (string name) {
		// Only the first space-separated word is parsed, so "8 s" gives 8; a text without a
		// leading integer throws.
		return int.Parse (Play.Get<Text> (name).text.Split (' ')[0]);
	}

	[Fact]
	public void RaceStartsWithTheSelectedCarThenGoThenTheControls () {
		Race ("Car_Selected=2");
		Assert.NotNull (Play.Find ("Car2"));
		Assert.Null (Play.Find ("Car1"));
		Assert.Equal (1, Play.Printed ("[sound] GameManager plays StartEngine"));
		Play.Do ("wait 1.6");
		Assert.Equal ("GO..", Play.Get<Text> ("Msg").text);
		Assert.Null (Play.Find ("PauseBtn"));
		Play.Do ("wait 1");
		Assert.NotNull (Play.Find ("PauseBtn"));
		Assert.NotNull (Play.Find ("ButtonLeft"));
		Assert.NotNull (Play.Find ("ButtonRight"));
		Assert.False (Play.Get<Text> ("Msg").enabled);
	}

	[Fact]
	public void ClockRunsOutThenTheCarStopsAndTheRaceCounts () {
		QuietRace ();
		// Most of the wait passes before the clock starts counting, so it reads 8 s rather than
		// the 5.5 s that would be left had it run throughout.
		gm.RemainingTime = 9;
		Play.Do ("wait 3.5");
		Assert.Equal ("8 s", Play.Get<Text> ("TimeText").text);
		Assert.NotNull (Play.Find ("HurryUpMsg"));
		Assert.Equal (Color.red, Play.Get<Image> ("TimeBar").color);
		int biggest = 0;
		// The font size is sampled over 60 frames, and it must rise above 20 at some point while
		// time runs short.
		for (int i = 0; i < 60; i++) {
			Host.Frame ();
			biggest = Math.Max (biggest, Play.Get<Text> ("TimeText").fontSize);
		}
		Assert.True (biggest > 20);
		Play.Do ("wait 12");
		Assert.Equal (1, Play.Printed ("plays HurryUp"));
		Assert.Equal (0, cc.Speed);
		Assert.NotNull (Play.Find ("GameOver"));
		Assert.Null (Play.Find ("PauseBtn"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CallRateUs"));
	}

	[Fact]
	public void DistanceTextsShowTheMetresLeftAndDriven () {
		Race ();
		Play.Do ("wait 3");
		// Distances are shown in units of three world units: with a gap of 900 to the checkpoint,
		// DistanceText shows about 300 and the distance driven (1690 - 900) / 3 ≈ 263, each within
		// one.
		float gap = Vector3.Distance (car.position, Play.Find ("CheckPoint").transform.position);
		Assert.InRange (Shown ("DistanceText"), (int)gap / 3 - 1, (int)gap / 3 + 1);
		Assert.InRange (Shown ("TotalDistanceCovered"), (int)(1690 - gap) / 3 - 1, (int)(1690 - gap) / 3 + 1);
	}

	[Fact]
	public void SteeringStepsAcrossTheLanesUpToTheEdges () {
		QuietRace ();
		// Holding left for one second from the start lane 2 reaches lane 0 at z 8 and stops there,
		// with the model turned into the steer.
		Play.Do ("wait 2.6", "ButtonLeftPressed", "wait 1");
		Assert.Equal (0, gm.Pos_num);
		Assert.Equal (8, car.position.z, 2);
		Assert.True (gm.Model.transform.localRotation.y < 0);
		Play.Do ("ButtonLeftReleased", "CloseLeft", "wait 0.5");
		Assert.Equal (Quaternion.Euler (0, 270, 0).y, gm.Model.transform.rotation.y, 3);

		Play.Do ("ButtonRightPressed", "wait 1.5");
		Assert.Equal (4, gm.Pos_num);
		Assert.Equal (-8, car.position.z, 2);
		Play.Do ("ButtonRightReleased", "CloseRight", "wait 0.5");

		// With StopControl_Jump set by hand steering is blocked, so pressing left in lane 4 leaves
		// Pos_num at 4.
		gm.StopControl_Jump = true;
		Play.Do ("ButtonLeftPressed", "wait 0.5");
		Assert.Equal (4, gm.Pos_num);
	}

	[Fact]
	public void TrafficSpawnsAheadAndIsPutBackWhenLeftBehind () {
		Race ();
		Play.Do ("wait 2");
		GameObject[] driving = gm.EnemyCars.Where (c => c.activeSelf).ToArray ();
		Assert.Equal (2, driving.Length);
		Assert.All (driving, c => Assert.True (c.transform.position.x > car.position.x + 50));
		Assert.All (driving, c => Assert.Equal (50, c.GetComponent<EnemyCarAI> ().Speed));

		// No new spawn may take the car back out of the pool before it is looked at.
		gm.CancelInvoke ("EnemyCall");
		// A car placed 30 behind the player is deactivated, back in the pool, within a second.
		EnemyCarAI behind = Traffic (39, -30, 0);
		Play.Do ("wait 1");
		Assert.False (behind.gameObject.activeSelf);
	}

	[Fact]
	public void FrontAndSideHitsPushTheTrafficWithCrashSounds () {
		QuietRace ();
		Play.Do ("wait 2.6");
		// A car 8 ahead in the start lane z 0 is hit: its speed rises to 70, it gets Up or Down
		// set, and a crash sound plays.
		EnemyCarAI front = Traffic (39, 8, 0);
		Play.Do ("wait 0.7");
		Assert.Equal (70, front.Speed);
		Assert.True (front.Up || front.Down);
		Assert.True (Play.Printed ("[sound] GameManager plays Crash") >= 1);

		// z 4 lies between the start lane and the left edge at z 8; steering left into that car
		// sets its MoveAway, and 1.5 s later it is back in the pool.
		EnemyCarAI side = Traffic (38, 0, 4);
		Play.Do ("ButtonLeftPressed", "wait 0.2");
		Assert.True (side.MoveAway);
		Play.Do ("ButtonLeftReleased", "wait 1.5");
		Assert.False (side.gameObject.activeSelf);
	}

	[Fact]
	public void FrontHitSlowsTheCarToFiftyThenItRecoversAndRampsAreNotPushed () {
		QuietRace ();
		EnemyCarAI ramp = PickUpAhead (3, 40).GetComponent<EnemyCarAI> ();
		Host.Frame ();
		ramp.CarPushed ();
		Assert.Equal (55.5f, ramp.Speed);
		Assert.False (ramp.Up);

		// The same car in both rays: the speed steps down to 50, then climbs back.
		cc.RO1 = cc.RO2 = gm.EnemyCars[39];
		cc.CarHit ();
		Play.Do ("wait 0.6");
		Assert.Equal (50, cc.Speed);
		Play.Do ("wait 1.5");
		Assert.Equal (65, cc.Speed);
	}

	[Fact]
	public void TrafficCarsPushEachOther () {
		QuietRace ();
		EnemyCarAI ahead = Traffic (38, 60, -8);
		EnemyCarAI behind = Traffic (39, 52, -8);
		// The rear car, at 60, closes the 8-unit gap on the one at 50; within 0.6 s one of them
		// reaches 70, with at least two crash sounds.
		behind.Speed = 60;
		Play.Do ("wait 0.6");
		Assert.Equal (70, Math.Max (ahead.Speed, behind.Speed), 0);
		Assert.True (Play.Printed ("plays Crash") >= 2);
	}

	[Fact]
	public void ShieldThrowsTheTrafficOff () {
		QuietRace ();
		PickUpAhead (1, 10);
		Play.Do ("wait 0.5");
		Assert.True (cc.Shield_Power);
		Assert.NotNull (Play.Find ("Sparkles_Green"));
		Assert.Equal (1, Play.Printed ("[sound] shield plays PickUp"));

		EnemyCarAI front = Traffic (39, 8, 0);
		Play.Do ("wait 0.5");
		// A car hit under the shield is flagged Destroy and thrown above y 5, and is back in the
		// pool a second later; the shield has ended 9 s after the pick-up was placed.
		Assert.True (front.Destroy);
		Assert.True (front.transform.position.y > 5);
		Play.Do ("wait 1");
		Assert.False (front.gameObject.activeSelf);
		Play.Do ("wait 7");
		Assert.False (cc.Shield_Power);
		Assert.False (cc.Sheild);
	}

	[Fact]
	public void CoinTakenAddsToTheSavedCoins () {
		QuietRace ("Coins=5");
		Assert.Equal ("5", Play.Get<Text> ("TotalCoinText").text);
		Play.Do ("Coins_Distributor");
		GameObject coin = Play.Find ("Coin(Clone)");
		LaneOf (coin);
		Play.Do ("wait 2");
		Assert.Equal ("6", Play.Get<Text> ("TotalCoinText").text);
		Assert.Equal (6, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, Play.Printed ("[sound] Coin(Clone) plays Coin"));
		Assert.False (coin.GetComponent<MeshRenderer> ().enabled);

		// A coin in another lane is left behind and destroyed.
		Play.Do ("Coins_Distributor");
		GameObject missed = Host.Scene ().FindLast (go => go.tag == "Coins");
		// The car is sent to the edge lane on the far side from the coin: lane 4 (z -8) if the
		// coin is at z > 0, else lane 0 (z 8).
		gm.Pos_num = missed.transform.position.z > 0 ? 4 : 0;
		Play.Do ("wait 3");
		// Assert.False passes for the destroyed coin because a destroyed object counts as false.
		Assert.False (missed);
	}

	[Fact]
	public void CoinMagnetPullsCoinsFromOtherLanes () {
		QuietRace ("Sound=1");
		PickUpAhead (2, 10);
		Play.Do ("wait 0.5");
		Assert.True (cc.CoinsMagnet);
		// The coin is 30 ahead and 8 across, two lanes over, yet the magnet still brings it in;
		// with Sound=1 (off) no coin sound is printed.
		GameObject coin = UnityEngine.Object.Instantiate (gm.Coins, car.position + new Vector3 (30, 1.5f, 8), Quaternion.identity);
		Play.Do ("wait 0.5");
		Assert.Equal ("1", Play.Get<Text> ("TotalCoinText").text);
		Assert.Equal (0, Play.Printed ("plays Coin"));
		Play.Do ("wait 8");
		Assert.False (cc.CoinsMagnet);
	}

	[Fact]
	public void BoostPickUpsCountUpAndTheThirdMakesABoost () {
		QuietRace ();
		Play.Do ("CallBoost");
		LaneOf (gm.PickUps[0]);
		Play.Do ("wait 2.5");
		Assert.Equal (1, cc.Boost_No);
		Assert.Equal ("Need 2 More...", Play.Get<Text> ("BoostMsg").text);
		Assert.Equal (1, Play.Printed ("[sound] Boost plays BoostPickUp"));
		// The first boost pick-up left the count at 1; two more BoostItUp calls bring it to 3, and
		// only the third turns Boost on.
		cc.BoostItUp ();
		Assert.False (cc.Boost);
		cc.BoostItUp ();
		Assert.True (cc.Boost);
		Play.Do ("wait 2");
		Assert.NotNull (Play.Find ("BoostBar"));
		Assert.True (cc.Speed > 70);
		Play.Do ("wait 6.5");
		Assert.False (cc.Boost);
		Assert.Null (Play.Find ("BoostBar"));
	}

	[Fact]
	public void PickUpsComeInTheirCycle () {
		Race ();
		Play.Do ("wait 5.1");
		Assert.True (gm.PickUps[0].activeSelf);
		Play.Do ("wait 7.5");
		Assert.True (gm.PickUps[3].activeSelf || gm.PickUps[4].activeSelf);
	}

	[Fact]
	public void MonsterTruckRunsEightSecondsWithAWarningBlink () {
		QuietRace ();
		PickUpAhead (4, 12);
		Play.Do ("wait 1");
		Assert.True (cc.Special_Vehcile);
		Assert.NotNull (Play.Find ("MonsterJeep"));
		Assert.Null (Play.Find ("Model"));
		Assert.Equal (1, Play.Printed ("[sound] GameManager plays MonsterTruck"));
		Play.Do ("wait 6.7");
		Assert.NotNull (Play.Find ("Model"));
		Play.Do ("wait 1.5");
		Assert.False (cc.Special_Vehcile);
		Assert.Null (Play.Find ("MonsterJeep"));
	}

	[Fact]
	public void RampJumpsTheCarWithoutSteeringThenLands () {
		QuietRace ();
		Play.Do ("wait 2.6");
		PickUpAhead (3, 12).GetComponent<JumpStopper> ().LetsOnit ();
		for (int i = 0; i < 120 && !cc.Jump; i++) {
			Host.Frame ();
		}
		Assert.True (gm.StopMovment);
		Play.Do ("ButtonLeftPressed", "ButtonLeftReleased");
		Assert.Equal (2, gm.Pos_num);
		// A car that drives out of the jumper meanwhile gives no steering back.
		Transform jumper = gm.PickUps[3].GetComponent<EnemyCarAI> ().RampCollider.transform;
		// The passing car is placed 4.5 ahead of the jumper along x in its lane, then moved 10
		// across, out of it, while the car stays blocked.
		EnemyCarAI passing = Traffic (39, jumper.position.x + 4.5f - car.position.x, jumper.position.z);
		Play.Do ("wait 0.05");
		passing.transform.position += new Vector3 (0, 0, 10);
		Host.Frame ();
		Assert.True (gm.StopMovment);
		float highest = 0;
		for (int i = 0; i < 180; i++) {
			Host.Frame ();
			highest = Math.Max (highest, car.position.y);
		}
		Assert.True (highest > 5);
		Play.Do ("wait 6");
		Assert.False (cc.Jump);
		Assert.Equal (0, car.position.y, 1);
	}

	[Fact]
	public void NearMissGivesALittleBoost () {
		QuietRace ();
		Play.Do ("wait 2.6");
		Traffic (39, 8, 0);
		Play.Do ("wait 0.1", "ButtonLeftPressed", "wait 0.1");
		Assert.True (cc.LittleBoost);
		Assert.NotNull (Play.Find ("LittleBoostBar"));
		Assert.Equal (1, Play.Printed ("[sound] Player plays LittleBoost"));
	}

	[Fact]
	public void CheckPointRefillsTheClockAndShowsTheTimeExtended () {
		QuietRace ();
		Play.Do ("wait 3");
		// 12.5 s left when the checkpoint is reached gives 24 to 26 s a second later, shown as 25
		// or 26 in the CE text.
		gm.RemainingTime = 12.5f;
		Transform checkPoint = Play.Find ("CheckPoint").transform;
		checkPoint.position = car.position + new Vector3 (20, 0, 0);
		Play.Do ("wait 1");
		Assert.Equal (1, Play.Printed ("[sound] CheckPoint plays CheckPoint"));
		Assert.Equal (1, Play.Printed ("[sound] CE plays TimeExtended"));
		Assert.InRange (gm.RemainingTime, 24, 26);
		Assert.Matches ("^Time Extended\\.\\.\n2[56] Secs$", Play.Get<Text> ("CE").text);
		Assert.InRange (checkPoint.position.x, car.position.x + 1600, car.position.x + 1700);
		Play.Do ("wait 2");
		Assert.Null (Play.Find ("CE"));
		Assert.Equal ("CheckPoint", gm.CheckPoint.GetComponent<CheckPoint> ().CE.GetComponent<Text> ().text);

		// Each leg passed counts 1690 towards the distance driven.
		checkPoint.position = car.position + new Vector3 (20, 0, 0);
		Play.Do ("wait 1");
		Assert.True (Shown ("TotalDistanceCovered") >= 2 * 1690 / 3);
	}

	[Theory]
	[InlineData (20.5f, 35)]
	[InlineData (19.5f, 34)]
	[InlineData (1.5f, 23)]
	[InlineData (0.5f, 18)]
	public void CheckPointRefillFollowsItsTable (float left, float granted) {
		Race ();
		// Each row gives the time left when the car reaches the checkpoint and the exact time
		// after that frame: 20.5 becomes 35, 19.5 becomes 34, 1.5 becomes 23 and 0.5 becomes 18.
		gm.TimePeriod.value = gm.RemainingTime = left;
		Play.Find ("CheckPoint").transform.position = car.position;
		Host.Frame ();
		Assert.Equal (granted, gm.RemainingTime);
	}

	[Fact]
	public void RoadPieceLeftBehindMovesPastTheOther () {
		Race ();
		Play.Do ("wait 3.5");
		// By 8.5 s Road2 sits at 3 × 329.92 = 989.76, one piece length past Road1 at 659.84.
		Assert.Equal (329.92f, gm.Road2.transform.position.x, 2);
		Assert.Equal (329.92f * 2, gm.Road1.transform.position.x, 2);
		Play.Do ("wait 5");
		Assert.Equal (329.92f * 3, gm.Road2.transform.position.x, 2);
	}

	[Fact]
	public void FollowersKeepPaceAndStopTheirMusicWhenOff () {
		Race ("Music=1");
		Assert.Equal (1, Play.Printed ("[sound] Follower stops"));
		Play.Do ("wait 2");
		Assert.Equal (car.position.x, Play.Find ("Follower").transform.position.x, 0);
		car.position += new Vector3 (0, 3, 0);
		Host.Frame ();
		Assert.Equal (car.position.y, Play.Find ("CarHeight").transform.position.y, 1);
	}

	[Fact]
	public void PauseFreezesTheRaceAndShowsTheAd () {
		Play.Start (0);
		// Start_Btn is pressed straight from the menu, so FindRaceObjects is called here, as Race
		// is not used.
		Play.Do ("Start_Btn", "wait 3");
		FindRaceObjects ();
		Play.Do ("PauseBtn");
		float x = car.position.x;
		Play.Do ("wait 2");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (x, car.position.x);
		Assert.Null (Play.Find ("GamePlay"));
		Assert.NotNull (Play.Find ("PausePopUp"));
		Assert.Equal (1, Play.Printed ("[heyzap] interstitial show default"));
	}
}
