/*
 * Plays the built GamePlay scene through TruckGamePlay as the menus leave it: starting a level or
 * free mode, sky and weather, the time limit, completion rewards, failing, pause and scene
 * changes, and the driving buttons. Play clears the last scene, sets prefs, builds and runs one
 * frame; Press sends a button's message to the gameplay object. Prefs set for one Play stay for
 * the next Play in the same test, since only SceneTest's constructor clears them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : SceneTest
{
	// Loads the GamePlay scene with these prefs set, as the menus leave them, and runs its first frame.
	static TruckGamePlay Play(params string[] prefs)
	{
		// Destroys the previous build and its pending Invoke calls, and clears loadedLevelName so
		// only a new load is seen.
		Application.LoadLevel(null);
		foreach (string pair in prefs)
			PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
		TruckGamePlay gameplay = GamePlayScene.Build();
		Engine.Frame();
		return gameplay;
	}

	static void Press(TruckGamePlay gameplay, string button)
	{
		gameplay.gameObject.SendMessage(button);
	}

	static GameObject SceneObject(TruckGamePlay gameplay, string fieldName) => (GameObject)GamePlayScene.Field(gameplay, fieldName);

	static int StarsShown(TruckGamePlay gameplay) => Enumerable.Range(0, 3).Count(i => gameplay.gameCompleteStars.transform.GetChild(i).gameObject.activeSelf);

	[Fact]
	public void LevelStartKeepsTheChosenLevelAndVehicleAndHelpsAFirstRun()
	{
		PlayerPrefs.SetInt("SelectedLevel", 4);
		PlayerPrefs.SetInt("SelectedVehicle", 1);
		// Built by hand rather than with Play, so the arrays can be copied before the first frame
		// destroys the unused objects.
		TruckGamePlay gameplay = GamePlayScene.Build();
		GameObject[] levels = ((GameObject[])GamePlayScene.Field(gameplay, "TLevels")).ToArray();
		GameObject[] vehicles = ((GameObject[])GamePlayScene.Field(gameplay, "RickShaws")).ToArray();
		Engine.Frame();

		// Only level 4 still counts as alive; the other 19 go in the first frame.
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 20).Where(i => levels[i]));
		Assert.True(levels[4].activeInHierarchy);
		Assert.False((bool)vehicles[0]);
		Assert.Same(vehicles[1], gameplay.SelectedRickShaw);
		Assert.True(vehicles[1].activeSelf);
		Assert.Equal(gameplay.Levels[4].RickShawPosition.transform.position, vehicles[1].transform.position);
		Assert.Equal(gameplay.Levels[4].LevelHelpText, gameplay.ObjectiveText.text);
		Assert.Equal(gameplay.Levels[4].ObjectiveText, gameplay.MainObjectiveText.text);
		// Level 4 is a photo level, since 4 % 3 = 1.
		Assert.True(gameplay.PhotoTarget.activeSelf);
		Assert.False(gameplay.ObjectTarget.activeSelf);
		Assert.Same(vehicles[1], gameplay.cameraSelection.GetComponent<RCC_Camera>().playerCar);
		// With the first frame's 0.02 s this makes 2.92 s and no help yet; by 3.12 s the help is
		// up.
		Engine.Run(2.9f);
		Assert.False(gameplay.help.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gameplay.help.activeSelf);

		// firsttimeHelp 11, which CameraSwitch saves in a later test, marks the help as already
		// seen.
		gameplay = Play("firsttimeHelp=11");
		Engine.Run(4f);
		Assert.False(gameplay.help.activeSelf);
	}

	[Fact]
	public void FreeModePutsTheVehicleOnAFreePosition()
	{
		TruckGamePlay gameplay = Play("FreeMode=1");
		Assert.Null(gameplay.SelectedLevelInfo);
		Assert.Contains(gameplay.FreePositions, p => p.transform.position.Equals(gameplay.SelectedRickShaw.transform.position));

		// FreeMode=1 stays from the first Play, so this is free mode in the new environment, on
		// newEnviFreePosition at (0, 0, 500).
		gameplay = Play("isNewEnvi=1");
		Assert.Equal(SceneObject(gameplay, "newEnviFreePosition").transform.position, gameplay.SelectedRickShaw.transform.position);
	}

	[Fact]
	public void WinterAndStormSetTheSky()
	{
		TruckGamePlay gameplay = Play("Winter=1");
		Assert.Same(gameplay.Winterskybox, RenderSettings.skybox);
		Assert.False(SceneObject(gameplay, "skyManagerNewEnvi").activeSelf);
		Assert.False(SceneObject(gameplay, "skyManagerOldEnvi").activeSelf);

		// Winter=0 undoes the first Play's pref; a storm in the new environment turns the rain on
		// and sets the new sky's Timeline to 18.
		gameplay = Play("Winter=0", "isNewEnvi=1", "Storm=1");
		Assert.True(SceneObject(gameplay, "rain").activeSelf);
		Assert.Equal(18f, SceneObject(gameplay, "skyManagerNewEnvi").GetComponent<uSkyManager>().Timeline);

		// isNewEnvi is still 1; without a storm the rain object is destroyed and Timeline is 13.
		gameplay = Play("Storm=0");
		Assert.False((bool)SceneObject(gameplay, "rain"));
		Assert.Equal(13f, SceneObject(gameplay, "skyManagerNewEnvi").GetComponent<uSkyManager>().Timeline);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void TimesUpOnceTheLevelTimeHasRun(int level)
	{
		TruckGamePlay gameplay = Play("SelectedLevel=" + level);
		Assert.True(gameplay.SelectedLevelInfo.isObjectCollection || gameplay.SelectedLevelInfo.isCheckpoint);
		// Level 0 has 30 s and level 2 has 40 s; the times-up screen must appear within about 0.1
		// s either side of 2 s past that.
		Engine.Run(2f + gameplay.SelectedLevelInfo.LTime - 0.1f);
		Assert.False(gameplay.TimesUpController.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gameplay.TimesUpController.activeSelf);
		// With time nearly stopped, Engine.Frame adds almost nothing to the clock, so pending
		// Invoke calls wait.
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void CompletionPaysStarsAndCoinsAndUnlocksTheNextLevel()
	{
		// Level 2 with lockFrom 2 and 100 coins: completion shows 3 stars, adds 500 coins to reach
		// 600, and saves Star2 = 3 and lockFrom 3.
		TruckGamePlay gameplay = Play("SelectedLevel=2", "lockFrom=2", "TotalCoins=100");
		Press(gameplay, "JeepGameCompleted");
		Engine.Run(2f);
		Assert.True(gameplay.GameCompleteController.activeSelf);
		Assert.Equal(3, StarsShown(gameplay));
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("Star2"));
		Assert.Equal(3, PlayerPrefs.GetInt("lockFrom"));

		Time.timeScale = 1f;
		// SelectedLevel 2 stays from the first Play; with one target of two left the level earns 2
		// stars, while Star2 keeps the earlier 3.
		gameplay = Play("SelectedVehicle=1");
		gameplay.currenttarget = 1;
		Press(gameplay, "JeepGameCompleted");
		Engine.Run(2f);
		Assert.Equal(2, StarsShown(gameplay));
		Assert.Equal(3, PlayerPrefs.GetInt("Star2"));
	}

	[Theory]
	[InlineData(0, 19)]
	[InlineData(1, 4)]
	public void TheLastLevelUnlocksNothing(int newEnvironment, int lastLevel)
	{
		TruckGamePlay gameplay = Play("isNewEnvi=" + newEnvironment, "SelectedLevel=" + lastLevel, "lockFrom=" + lastLevel);
		Press(gameplay, "JeepGameCompleted");
		Engine.Run(2f);
		Assert.True(gameplay.GameCompleteController.activeSelf);
		Assert.Equal(lastLevel, PlayerPrefs.GetInt("lockFrom"));
	}

	[Fact]
	public void LosingTheLastCargoOrTheFuelFailsTheLevel()
	{
		TruckGamePlay gameplay = Play();
		// Each ResetTarget takes away one of the two targets; with none left the level is over.
		Press(gameplay, "ResetTarget");
		Assert.Equal("1 / 2", gameplay.TargetText.text);
		Assert.False(gameplay.GameOverController.activeSelf);
		Press(gameplay, "ResetTarget");
		Assert.Equal("0 / 2", gameplay.TargetText.text);
		Assert.True(gameplay.GameOverController.activeSelf);

		gameplay = Play();
		Press(gameplay, "OutOfFuel");
		Assert.True(gameplay.OutOfFuelController.activeSelf);
		Assert.False(gameplay.GameOverController.activeSelf);
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		TruckGamePlay gameplay = Play();
		Press(gameplay, "PausedClick");
		Assert.True(gameplay.PausedController.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
		Press(gameplay, "ResumedClick");
		Assert.False(gameplay.PausedController.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		Press(gameplay, "PausedClick");
		Press(gameplay, "RestartClick");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);

		Press(Play(), "HomeClick");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, 5, 6)]
	[InlineData(0, 19, 19)]
	[InlineData(1, 4, 4)]
	public void NextSavesTheNextLevelUpToTheLast(int newEnvironment, int level, int next)
	{
		// Level 5 moves on to 6, while the last levels of the two environments, 19 and 4, stay
		// where they are.
		Press(Play("isNewEnvi=" + newEnvironment, "SelectedLevel=" + level), "NextClick");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(next, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void ControlGearAndCameraButtons()
	{
		TruckGamePlay gameplay = Play();
		// RCC_Settings.Instance is static and outlives the test; two presses put
		// useSteeringWheelForSteering back to false.
		Press(gameplay, "ControllSwitch");
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.True(gameplay.ArrowIcon.activeSelf);
		Assert.False(gameplay.SteeringIcon.activeSelf);
		Press(gameplay, "ControllSwitch");
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False(gameplay.ArrowIcon.activeSelf);
		Assert.True(gameplay.SteeringIcon.activeSelf);

		Press(gameplay, "TgleGear");
		Assert.Equal(-1, gameplay.SelectedRickShaw.GetComponent<RCC_CarControllerV3>().direction);
		Press(gameplay, "TgleGear");
		Assert.Equal(1, gameplay.SelectedRickShaw.GetComponent<RCC_CarControllerV3>().direction);

		// By 3.1 s the first-run help is up; CameraSwitch hides it and saves firsttimeHelp 11.
		Engine.Run(3.1f);
		Press(gameplay, "CameraSwitch");
		Assert.False(gameplay.help.activeSelf);
		Assert.Equal(11, PlayerPrefs.GetInt("firsttimeHelp"));
	}
}
