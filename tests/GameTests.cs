/*
 * Tests that load a scene through Program.Start, drive it with text commands through Program.Run,
 * and then check scene objects, static game state, PlayerPrefs and the captured console log. Each
 * test gets its own instance, so the constructor wipes shared state and redirects the console
 * before any scene starts, and Dispose puts the console back. Play loads a scene and Run replays
 * commands; both return the whole log written so far, not just the new part. Parallel runs are
 * turned off because every test shares these statics and the console.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a scene of the start program and plays it as a player would
public class GameTests : IDisposable
{
	/// <summary>
	/// Collects every console line the game writes during one test; it is never cleared on its own,
	/// so later runs still see earlier text.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Kept so that Dispose can restore the real console once the test has redirected it.
	/// </summary>
	readonly TextWriter console = Console.Out;

	// The game keeps its state in statics and PlayerPrefs: each test starts from a clean one
	public GameTests ()
	{
		// Runs before each test, because statics and PlayerPrefs would otherwise carry over from
		// the previous test.
		Host.Reset();
		GoogleIAB.owned.Clear();
		// Reflection sets each public static field to null; value-type fields get their default
		// instead, since SetValue turns null into zero or false for them.
		foreach (FieldInfo f in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
			f.SetValue(null, null);
		// These two are set after the wipe, because every test expects the title camera on and a
		// Sedan selected at the start.
		StaticVariables.titleCam = true;
		StaticVariables.carSelected = "Sedan";
		// Redirecting only after the reset keeps anything the reset prints out of the log.
		Console.SetOut(output);
	}

	public void Dispose () { Console.SetOut(console); }

	/// <summary>
	/// A test that calls Play twice gets one log that holds both scenes.
	/// </summary>
	string Play (string scene, params string[] commands)
	{
		Program.Start(scene);
		return Run(commands);
	}

	string Run (params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
		// Returns the full log so far, so any text a check must not find has to be cut from the
		// earlier part first.
		return output.ToString();
	}

	static GameObject Find (string name) { return GameObject.Find(name); }

	[Fact]
	public void IntroOpensWithTheCarAtItsFinishPoseAndTheMenuAd ()
	{
		string log = Play("Intro", "wait 0.1");
		Assert.Equal(Find("CarFinishPosition").transform.localPosition, Find("CarFinish").transform.position);
		Assert.Null(Find("CarStart"));
		Assert.Null(Find("FollowCamera"));
		Assert.Contains("ad: MENU", log);
		Assert.NotNull(Find("Btn_BuyCars"));
	}

	[Fact]
	public void AFirstClickDropsTheConesAndMovesTheMenuIn ()
	{
		string log = Play("Intro", "click", "wait 3");
		// Exactly three lines must be the cone-fall sound, one for each cone; a fourth would fail
		// the test.
		Assert.Equal(3, log.Split('\n').Count(l => l.Trim() == "sound: CONE FALL"));
		Assert.NotNull(Find("ExtremeDust"));
		// The last argument of these asserts is the number of decimal places compared, here three.
		Assert.Equal(28.746, Find("Advanced").transform.localPosition.y, 3);
		Assert.Equal(-3, Find("ImpactCone2").rigidbody.velocity.z);
		Assert.Equal(0.5, Find("Title_Cars").guiTexture.color.a, 3);
		Assert.Equal(0.09, Find("Btn_Extreme").transform.position.x, 3);
		Assert.Equal(0.825, Find("Btn_MoreGames").transform.position.x, 3);
		Assert.Null(Find("BeginnerShadow").GetComponent<iTween>());
	}

	[Theory]
	[InlineData("Advanced", "Advance")]
	[InlineData("Btn_Extreme", "Extreme")]
	public void ADifficultyLeadsThroughLoadingToLevelSelection (string clicked, string mode)
	{
		// After 0.4 s the scene is still Intro, and after 0.2 s more it is LevelSelection, so the
		// switch has to land between 0.4 and 0.6 s after the click.
		Play("Intro", "click " + clicked, "wait 0.4");
		Assert.Equal("Intro", Application.loadedLevelName);
		string log = Run("wait 0.2");
		Assert.Equal(mode, StaticVariables.modeSelected);
		Assert.Contains("scene: LoadingGame", log);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void AConeClickWhileTheStoreIsOpenDoesNothing ()
	{
		// The cone is clicked while the store is open and then given the same 0.6 s that was
		// enough for the switch in the test above, so a change that is only late would still be
		// caught.
		Play("Intro", "click Btn_Store", "click Extreme", "wait 0.6");
		Assert.Null(StaticVariables.modeSelected);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Btn_Setting", "SettingsPage")]
	[InlineData("Btn_Store", "StorePage")]
	public void SettingAndStoreSlideTheMenuOutAndOpenTheirPage (string button, string page)
	{
		Play("Intro", "click", "wait 3");
		Assert.Null(Find(page));
		Run("click " + button, "wait 0.6");
		Assert.NotNull(Find(page));
		Assert.Equal(-1, Find("Btn_Beginner").transform.position.x, 3);
		Assert.Equal(1.5, Find("Btn_Store").transform.position.x, 3);
		Assert.Equal(0, Find("Title_Panel").guiTexture.color.a, 3);
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsOnlyAndGoesBackHome ()
	{
		Play("LevelSelection", "click Lvl02", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Run("click Lvl01", "wait 0.1");
		Assert.Equal("Level01", StaticVariables.levelSelected);
		Assert.Equal("CarSelection", LoadingGame.levelNameLoad);
		Assert.Equal("CarSelection", Application.loadedLevelName);
		Run("click Btn_Back", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Run("click Btn_Back", "wait 0.1");
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void CarSelectionWrapsKeepsLockedCarsAndDrivesAFreeOne ()
	{
		StaticVariables.levelSelected = "Level01";
		Play("CarSelection", "click Btn_Next");
		Assert.Equal("Hatchback", StaticVariables.carSelected);
		string log = Run("click Btn_Prev", "click Btn_Prev", "click Coupe", "wait 0.1");
		Assert.Equal("Coupe", StaticVariables.carSelected);
		Assert.Contains("Car Coupe is locked", log);
		Assert.Equal("CarSelection", Application.loadedLevelName);
		Run("click Btn_Next", "click Sedan", "wait 0.1");
		Assert.Equal("Level01", Application.loadedLevelName);
		// The spawned car must stand exactly on the level's start point.
		Assert.Equal(Find("StartPosition").transform.position, Find("Sedan(Clone)").transform.position);
	}

	[Fact]
	public void InALevelTheTimeRunsTheHelpShowsAndAConeSounds ()
	{
		Play("Level01", "wait 1");
		// One second waited should read as about 1 on the mission timer (one decimal place).
		Assert.Equal(1, TimerControl.missionTimer, 1);
		Assert.NotNull(Find("HelpPopUp"));
		string log = Run("hit Cone1", "wait 3.5");
		Assert.Contains("sound: OBJECT HIT SOUND", log);
		Assert.Equal(0, Find("HelpPopUp").guiTexture.color.a, 3);
	}

	[Fact]
	public void TwoHitsAddPenaltyAndShowTheDamage ()
	{
		Play("Level02", "wait 1", "hit Cone1", "hit Cone2", "wait 2");
		Assert.Equal(30, StaticVariables._penaltyTime);
		// The asserted 33 is the 3 seconds waited in all plus the 30 penalty seconds from the two
		// hits.
		Assert.Equal(33, TimerControl.missionTimer, 1);
		Assert.Equal("FinalHit", Find("DamageDisplay").guiTexture.texture.name);
		Assert.Equal("Level02", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("hit Cone1;hit Cone2;hit Cone3")]
	[InlineData("hit ExplosionArea")]
	[InlineData("exit Ground;hit Cone1")]
	public void AThirdHitAnExplosionOrAHitWhileToppledFailsTheLevel (string moves)
	{
		Play("Level01", "enter Ground");
		// Each case is a list of commands separated by semicolons, run one after another once the
		// car is on the ground.
		Run(moves.Split(';'));
		// The failure scene must not load before 1.4 s but must have loaded by 1.6 s.
		Run("wait 1.4");
		Assert.Equal("Level01", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("LevelFail", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailSlidesItsButtonsInAndRetriesTheLevel ()
	{
		StaticVariables.currentLevelName = "Level03";
		string log = Play("LevelFail", "wait 1.7");
		Assert.Contains("ad: LEVEL_FAIL", log);
		Assert.Equal(0.35, Find("Btn_Home").transform.position.x, 3);
		Assert.Equal(0.62, Find("Btn_MoreGames").transform.position.x, 3);
		Run("click Btn_Retry", "wait 0.1");
		Assert.Equal("Level03", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelAfterAFailGoesToLevelSelection ()
	{
		Play("LevelFail", "click Btn_NextLevelFail", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ParkingWinsKeepsTheTimeAndUnlocksTheNextLevel ()
	{
		string log = Play("Level01", "wait 1", "hit Cone1", "enter ParkingSpot", "wait 0.4");
		Assert.Contains("sound: PARK SOUND", log);
		Assert.Equal("Level01", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("LevelWin", Application.loadedLevelName);
		Assert.InRange(StaticVariables.levelTime, 16.4f, 16.7f);
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnumCars.UnlockedLevels));
		Run("click Btn_NextLevel", "wait 0.1", "click Lvl02", "wait 0.1");
		Assert.False(StaticVariables.gameComplete);
		Assert.Equal("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void WinningTheLastLevelCompletesTheGame ()
	{
		Play("Level15", "enter ParkingSpot", "wait 0.6", "click Btn_NextLevel", "wait 0.1");
		Assert.True(StaticVariables.gameComplete);
		Assert.Equal("LevelWin", Application.loadedLevelName);
	}

	[Fact]
	public void AWinKeepsLevelsUnlockedAndACrashedCarCannotPark ()
	{
		PlayerPrefs.SetInt(GameEnumCars.UnlockedLevels, 15);
		Play("Level01", "enter ParkingSpot", "wait 0.6");
		Assert.Equal(15, PlayerPrefs.GetInt(GameEnumCars.UnlockedLevels));
		// The second Play adds to the same log, so the check below looks only at the text after
		// this load.
		string log = Play("Level01", "wait 0.1", "hit ExplosionArea", "enter ParkingSpot", "wait 0.6");
		// LastIndexOf finds the second "scene: Level01", so the first run's park sound cannot make
		// this fail.
		Assert.DoesNotContain("PARK", log.Substring(log.LastIndexOf("scene: Level01")));
	}

	[Fact]
	public void TheStoreUnlocksNothingUnpaidAndCarsOnceTheBillingServiceSoldThem ()
	{
		string log = Play("Intro", "click Btn_BuyCars");
		Assert.Contains("billing: query inventory", log);
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnumCars.UnlockedCars));
		Assert.NotNull(Find("Btn_BuyCars"));
		// Products reach GoogleIAB.owned only between clicks: the first click finds nothing, and
		// after SKU index 1 is added the next click is expected to unlock 5 cars.
		GoogleIAB.owned.Add(IntegerInApps.Instance.allSkus[1]);
		Run("click Btn_BuyCars");
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnumCars.UnlockedCars));
		Assert.Null(Find("Btn_BuyCars"));
	}

	[Fact]
	public void ANoAdsPurchaseFoundInTheInventoryStopsTheAds ()
	{
		Play("Intro", "wait 0.1");
		GoogleIAB.owned.Add(IntegerInApps.Instance.allSkus[0]);
		Run("click Btn_BuyLevels");
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnumCars.UnlockedLevels));
		// The log is emptied so that an ad line from the first Intro load cannot satisfy or break
		// the check after the reload.
		output.GetStringBuilder().Clear();
		string log = Play("Intro", "wait 0.1");
		Assert.DoesNotContain("ad: MENU", log);
		Assert.Null(Find("Btn_BuyNoAds"));
		Assert.NotNull(Find("Btn_BuyLevels"));
	}

	[Fact]
	public void MoreGamesAsksTheAdManagerAndFacebookShares ()
	{
		string log = Play("Intro", "click Btn_MoreGames", "click Btn_fb");
		Assert.Contains("ad: more games", log);
		Assert.Contains("share:", log);
	}

	[Fact]
	public void Menu1CallsThePhoneForAPromoCodeAndOpensTheStore ()
	{
		string log = Play("Menu1", "wait 0.1", "click PromoCode");
		Assert.Contains(".showPromoCode(", log);
		Run("click Go Store");
		Assert.Equal("store", Application.loadedLevelName);
	}

	[Fact]
	public void TheLoadingAnimationCyclesItsSprites ()
	{
		Play("Menu1");
		GameObject image = new GameObject("LoadingImage");
		image.SetActive(false);
		image.AddComponent<GUITexture>();
		GuiTextureAnimation animation = image.AddComponent<GuiTextureAnimation>();
		animation._target = image;
		// Two sprites named A and B, built in code because the object is made here and not loaded
		// from a scene.
		animation._loading = new[] { "A", "B" }.Select(n => new Sprite { texture = new Texture2D { name = n } }).ToArray();
		image.SetActive(true);
		Assert.Equal("A", image.guiTexture.texture.name);
		// Each 0.11 s step is expected to move one sprite on, and the second step wraps from B
		// back to A.
		Run("wait 0.11");
		Assert.Equal("B", image.guiTexture.texture.name);
		Run("wait 0.11");
		Assert.Equal("A", image.guiTexture.texture.name);
	}

	[Fact]
	public void CranesSwingBackAndForthAndOppositeInLevel13 ()
	{
		// With the 0.98 s start the checks fall at about 0.98, 2.98 and 4.98 s, where Crane should
		// be near x = 5, 15 and 5.
		Play("Level13", "wait 0.98");
		foreach (string wait in new[] { "wait 0", "wait 2", "wait 4" })
		{
			Run(wait);
			float x = wait == "wait 2" ? 15 : 5;
			// Zero decimal places compares whole numbers; CraneOpp mirrors Crane about x = 10,
			// giving 15, 5 and 15.
			Assert.Equal(x, Find("Crane").transform.position.x, 0);
			Assert.Equal(20 - x, Find("CraneOpp").transform.position.x, 0);
		}
	}

	[Fact]
	public void TheEdgePopUpShowsOnTheCarsTriggerAndFades ()
	{
		Play("Level02", "wait 0.1");
		Assert.Null(Find("EdgeWarning"));
		Run("enter RoadEdge", "wait 7.1");
		Assert.Equal(0, Find("EdgeWarning").guiTexture.color.a, 3);
	}

	[Fact]
	public void TheMenuWheelsSpinUntilTheMenuCompletes ()
	{
		Play("Intro", "wait 0.1");
		Quaternion spinning = Find("Wheel3").transform.localRotation;
		Run("wait 0.1");
		Assert.NotEqual(spinning, Find("Wheel3").transform.localRotation);
		Run("click", "wait 0.1");
		Quaternion stopped = Find("Wheel0").transform.localRotation;
		Run("wait 0.1");
		Assert.Equal(stopped, Find("Wheel0").transform.localRotation);
	}

	[Fact]
	public void TheWinLabelKeepsMovingAfterTwoSeconds ()
	{
		Play("LevelWin", "wait 2.5");
		LabelMotion label = Find("WinLabel").GetComponent<LabelMotion>();
		// The height at 2.5 s is compared with the one 0.5 s later to prove the label still moves.
		float height = label.pingPongY;
		Run("wait 0.5");
		// The 2 is the number of decimal places compared.
		Assert.NotEqual(height, label.pingPongY, 2);
	}

	[Theory]
	[InlineData(30, 70)]
	[InlineData(60, 40)]
	[InlineData(100, 0)]
	public void TheDamageSliderShrinksItsBarToItsStep (int damage, float width)
	{
		Play("Level01", "wait 0.1");
		StaticVariables._carDamage = damage;
		DamageSlider._damageDisplay.DamageReport();
		Run("wait 4");
		// The expected width is 100 minus the damage (30 gives 70, 100 gives 0); Math.Max turns
		// any negative width into 0.
		Assert.Equal(width, Math.Max(0, Find("DamageBar").guiTexture.pixelInset.width));
	}
}
