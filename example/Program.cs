// Does the engine's part for the GamePlay scene: each Key=Value argument goes into PlayerPrefs, the scene is built
// and run in frames, and each line of standard input is either "wait N" (N seconds of play) or a button press sent
// to the gameplay object. After each line it prints one line of what the player sees.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

foreach (string pair in args)
{
	// Values must be integers; a pair without '=' throws.
	string[] keyValue = pair.Split('=');
	PlayerPrefs.SetInt(keyValue[0], int.Parse(keyValue[1]));
}
TruckGamePlay gameplay = Load();
Console.WriteLine("start: " + Show(gameplay));
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// Invariant culture, so "0.5" reads the same in every locale.
	if (words[0] == "wait")
		Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
	else
		gameplay.gameObject.SendMessage(words[0]);
	if (Application.loadedLevelName == "MainMenu")
	{
		Console.WriteLine(line + ": the MainMenu scene is asked for, which is not part of these files; the run ends");
		return;
	}
	// Restart and Next destroyed the whole scene, so it is built afresh.
	if (Application.loadedLevelName == "GamePlay")
		gameplay = Load();
	Console.WriteLine(line + ": " + Show(gameplay));
}

static TruckGamePlay Load()
{
	// Cleared so that the check above asks for a rebuild only after a new scene load.
	Application.loadedLevelName = null;
	TruckGamePlay gameplay = GamePlayScene.Build();
	Engine.Frame();
	return gameplay;
}

static string Show(TruckGamePlay gameplay)
{
	LevelInfoRickShaw level = gameplay.SelectedLevelInfo;
	string[] screens = { "help", "loading", "GameCompleteController", "GameOverController", "PausedController", "OutOfFuelController", "TimesUpController", "rain" };
	// The bool test skips screens already destroyed, such as rain without a storm.
	string showing = string.Join(" ", screens.Where(s => GamePlayScene.Field(gameplay, s) is GameObject g && g && g.activeInHierarchy));
	// Stars count only while the completion screen is up.
	int stars = gameplay.GameCompleteController.activeSelf ? Enumerable.Range(0, 3).Count(i => gameplay.gameCompleteStars.transform.GetChild(i).gameObject.activeSelf) : 0;
	return (level ? level.name : (gameplay.isNewEnvi ? "newEnvironment" : "oldEnvironment") + " free mode")
		+ ", " + gameplay.SelectedRickShaw.name + " at " + gameplay.SelectedRickShaw.transform.position
		+ " | objective: " + gameplay.MainObjectiveText.text + " | showing: " + showing
		+ " | sky: " + (RenderSettings.skybox ? RenderSettings.skybox.name : "summer")
		+ " | target " + gameplay.TargetText.text + " | coins +" + gameplay.earnedCoinCount + ", total " + PlayerPrefs.GetInt("TotalCoins")
		+ " | stars " + stars + " | time x" + Time.timeScale;
}
