/*
 * Checks the night's rules end to end through Program's BuildScene and Act, reading results from
 * SaveManager, the scene objects and console text. xUnit runs the constructor before each test: it
 * sends console output to a StringWriter so the ad calls' lines can be searched, builds the scene
 * and runs one 0.1 s frame so Start has run. SaveManager stays static between tests, so each test
 * relies on the reset that the first test expects from Start.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Program;

/// <summary>
/// The night as the start builds it, started; each 0.5 s of waiting is one tick.
/// </summary>
public class NightTests {
	readonly StringWriter ads = new();
	readonly realfivenightgameplay night;

	public NightTests() {
		Console.SetOut(ads);
		night = BuildScene();
		Act("wait 0.1");
	}

	(string, string) Doors() => (TextureName(night.door1), TextureName(night.door2));

	static bool Rendered(GameObject shown) => shown.GetComponent<Renderer>().enabled;

	/// <summary>
	/// Asserting each result makes an unknown or malformed action fail the test instead of being
	/// skipped.
	/// </summary>
	static void Act(params string[] actions) {
		foreach (var action in actions) Assert.True(Program.Act(action));
	}

	/// <summary>
	/// All four route lists get the same stops, so whichever list the night follows gives the same
	/// outcome.
	/// </summary>
	void SameRoutes(params int[] route) {
		foreach (var rute in new[] { night.myListRute1, night.myListRute2, night.myListRute3, night.myListRute4 }) {
			rute.Clear();
			rute.AddRange(route);
		}
	}

	[Fact]
	public void StartResetsTheNightAndStartsTheTick() {
		SaveManager.mapstate = 2;
		SaveManager.mapdisplayed = SaveManager.door1closed = SaveManager.door2closed = true;
		SaveManager.camerapower = SaveManager.doorpower = 5;
		BuildScene();
		Act("wait 0.1");
		Assert.Contains("AdColony Configure 1.23 ADCOLONY_APP_ID_A ADCOLONY_ZONE_ID_A", ads.ToString());
		Assert.Equal((0, false, false, false, 100, 100), (SaveManager.mapstate, SaveManager.mapdisplayed,
			SaveManager.door1closed, SaveManager.door2closed, SaveManager.camerapower, SaveManager.doorpower));
		Act("door1", "wait 0.5");
		Assert.Equal(99, SaveManager.doorpower);
	}

	[Fact]
	public void HudShowsBothPowers() {
		SaveManager.camerapower = 42;
		SaveManager.doorpower = 7;
		Act("wait 0.1");
		Assert.Equal(("Camera power 42%", "Door power 7%"), (night.campower.text, night.doorpower.text));
	}

	[Fact]
	public void ClosedDoorsDrainDoorPowerAndOpenDoorsRechargeIt() {
		// Over each wait 5 (50 frames), both doors closed take door power from 100 to 80, and both
		// open bring it back only to 90.
		Act("door1", "door2", "wait 5");
		Assert.Equal((80, ("door 1 closed", "door 2 closed")), (SaveManager.doorpower, Doors()));
		Act("door1", "door2", "wait 5");
		Assert.Equal((90, ("door 1 open", "door 2 open")), (SaveManager.doorpower, Doors()));
	}

	[Fact]
	public void CameraViewShowsStaticAndCostsCameraPower() {
		// The second spent waiting on cam 2 is expected to cost 2 camera power.
		Act("map", "cam 2", "wait 1");
		Assert.Equal(("cam 2", "map cam 2", true, 98), (TextureName(night.BG), TextureName(night.map), Rendered(night.map), SaveManager.camerapower));
		Assert.Equal((true, false, false), (night.staticscreen.activeSelf, night.door1.activeSelf, night.door2.activeSelf));
		Act("cam 0", "wait 0.5");
		Assert.Equal(("office", 99, false, true, true),
			(TextureName(night.BG), SaveManager.camerapower, night.staticscreen.activeSelf, night.door1.activeSelf, night.door2.activeSelf));
	}

	[Fact]
	public void CreatureWaitsThenWalksItsRouteShownOnlyOnItsCamera() {
		SameRoutes(2, 3, 11);
		// The creature is expected to stay hidden through the 25.5 s wait and to show within the
		// next 0.5 s. Switching to cam 3 hides it until it reaches that next stop.
		Act("map", "cam 2", "wait 25.5");
		Assert.False(Rendered(night.freddy));
		Act("wait 0.5");
		Assert.True(Rendered(night.freddy));
		Act("cam 3");
		Assert.False(Rendered(night.freddy));
		Act("wait 20.5");
		Assert.True(Rendered(night.freddy));
	}

	[Fact]
	public void CreatureAtAnOpenDoorEndsTheNight() {
		SameRoutes(11);
		Act("map", "cam 1", "wait 26");
		Assert.True(night.scream.isPlaying && night.retry.activeSelf && night.quit.activeSelf);
		Assert.True(SaveManager.mapstate == 0 && Rendered(night.freddy));
		// The video ad is expected only a second after game over, not at once.
		Assert.DoesNotContain("ShowVideoAd", ads.ToString());
		Act("wait 1");
		Assert.Contains("AdColony ShowVideoAd ADCOLONY_ZONE_ID_A", ads.ToString());
	}

	[Fact]
	public void SixthViewSwitchShowsAnInterstitial() {
		for (var switches = 1; switches <= 12; switches++) {
			Act("map");
			// Integer division: no interstitial for switches 1 to 5, one from 6 to 11 and two at
			// 12, with either SDK's line counting.
			Assert.Equal(switches / 6, Regex.Matches(ads.ToString(), "AppLovin ShowInterstitial|StartApp showAd").Count);
		}
	}

	[Fact]
	public void EscapeShowsTheVideoAdAndLoadsTheMenu() {
		Act("esc");
		Assert.Contains("AdColony ShowVideoAd ADCOLONY_ZONE_ID_A", ads.ToString());
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void StaticSwapsItsTextureEveryFifthOfASecond() {
		Act("wait 0.2");
		Assert.Equal("static 1", TextureName(night.staticscreen));
		Act("wait 0.2");
		Assert.Equal("static 2", TextureName(night.staticscreen));
	}

	[Fact]
	public void DoorPowerAtZeroForcesBothDoorsOpen() {
		Act("door1", "door2");
		// 2 matches one tick of both doors' drain, so power reaches 0 and both doors must reopen.
		SaveManager.doorpower = 2;
		Act("wait 0.5");
		Assert.Equal((false, false, ("door 1 open", "door 2 open")), (SaveManager.door1closed, SaveManager.door2closed, Doors()));
	}

	[Fact]
	public void CameraPowerAtZeroForcesTheOfficeView() {
		Act("map", "cam 1");
		// One tick on a camera takes 1 down to 0, which must send the view back to the office.
		SaveManager.camerapower = 1;
		Act("wait 0.5");
		Assert.Equal((0, "office"), (SaveManager.mapstate, TextureName(night.BG)));
	}

	[Fact]
	public void ClosedDoorSendsTheCreatureBackToWaiting() {
		SameRoutes(11);
		Act("door1", "wait 26", "door1", "wait 1");
		Assert.False(night.retry.activeSelf);
	}

	[Fact]
	public void CameraWithTheMapHiddenGivesTheOfficeView() {
		Act("cam 3");
		Assert.Equal((0, false), (SaveManager.mapstate, Rendered(night.map)));
	}
}
