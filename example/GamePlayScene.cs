// The GamePlay scene as the Unity scene would hold it, built in code on the engine stand-in: plain GameObjects, no art.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class GamePlayScene
{
	/// <summary>
	/// Instance fields of any access, so Set and Field reach the private fields of TruckGamePlay
	/// too.
	/// </summary>
	const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	/// <summary>
	/// Picked by level index modulo 3, so this order must match the objective flags that AddLevels
	/// sets.
	/// </summary>
	static readonly string[] objectives = { "Collect all the boxes", "Take a photo of the view", "Reach the checkpoint" };

	/// <summary>
	/// Builds objects and fills fields only: the gameplay's Awake and Start run at the next
	/// Engine.Frame, which Program and the tests call before reading its state.
	/// </summary>
	public static TruckGamePlay Build()
	{
		TruckGamePlay gameplay = new GameObject("GamePlay").AddComponent<TruckGamePlay>();
		gameplay.oldEnvironment = Inactive("oldEnvironment", null);
		gameplay.newEnvironment = Inactive("newEnvironment", null);
		// The environments come first because levels are named after them and parented under them,
		// 20 in the old one and 5 in the new.
		gameplay.Levels = AddLevels(gameplay, "TLevels", gameplay.oldEnvironment, 20);
		gameplay.newEnvironmentLevelsInfo = AddLevels(gameplay, "newEnvironmentLevels", gameplay.newEnvironment, 5);
		Set(gameplay, "RickShaws", new[] { Inactive("Truck", null), Inactive("CargoAuto", null) });
		foreach (GameObject vehicle in (GameObject[])Field(gameplay, "RickShaws"))
			vehicle.AddComponent<RCC_CarControllerV3>();
		Set(gameplay, "skyManagerNewEnvi", new GameObject("skyManagerNewEnvi").AddComponent<uSkyManager>().gameObject);
		Set(gameplay, "skyManagerOldEnvi", new GameObject("skyManagerOldEnvi").AddComponent<uSkyManager>().gameObject);
		Set(gameplay, "rain", Inactive("rain", null));
		gameplay.FreePositions = new GameObject[10];
		for (int i = 0; i < 10; i++)
			(gameplay.FreePositions[i] = new GameObject("FreePosition" + i)).transform.position = new Vector3(i * 50, 0, -100);
		gameplay.Winterskybox = new Material { name = "Winterskybox" };
		// Every other object, screen, text and listener that the gameplay names, as the scene holds them.
		foreach (FieldInfo field in typeof(TruckGamePlay).GetFields(AnyField))
			if (field.GetValue(gameplay) == null && !field.Name.StartsWith("Selected"))
			{
				// Only fields still null whose names do not start with Selected get an object
				// here, so those set above are kept; arrays, strings, numbers and Materials are
				// left alone.
				if (field.FieldType == typeof(GameObject))
					field.SetValue(gameplay, new GameObject(field.Name));
				else if (field.FieldType.IsSubclassOf(typeof(Component)))
					field.SetValue(gameplay, new GameObject(field.Name).AddComponent(field.FieldType));
			}
		// cameraSelection is made by the loop above, so this has to follow it.
		gameplay.cameraSelection.AddComponent<RCC_Camera>();
		((GameObject)Field(gameplay, "newEnviFreePosition")).transform.position = new Vector3(0, 0, 500);
		// The timers go under the target objects that the loop made.
		new GameObject("ObjectTimer").AddComponent<LevelTimer>().transform.SetParent(gameplay.ObjectTarget.transform);
		new GameObject("CheckPointTimer").AddComponent<LevelTimer>().transform.SetParent(gameplay.CheckPointTarget.transform);
		// Exactly three star children, read by GetChild 0 to 2 in Program.Show and the tests.
		for (int i = 0; i < 3; i++)
			new GameObject("Star" + i).transform.SetParent(gameplay.gameCompleteStars.transform);
		// Two targets to start: two ResetTarget presses in the tests bring the text to 0 / 2.
		gameplay.maxtarget = gameplay.currenttarget = 2;
		gameplay.TargetText.text = "2 / 2";
		return gameplay;
	}

	// Levels of three kinds in turn (object collection, photo, checkpoint), each inactive with its level info.
	static LevelInfoRickShaw[] AddLevels(TruckGamePlay gameplay, string fieldName, GameObject environment, int count)
	{
		GameObject[] levels = new GameObject[count];
		LevelInfoRickShaw[] infos = new LevelInfoRickShaw[count];
		for (int i = 0; i < count; i++)
		{
			levels[i] = Inactive(environment.name + " Level " + i, environment);
			LevelInfoRickShaw info = infos[i] = levels[i].AddComponent<LevelInfoRickShaw>();
			info.RickShawPosition = new GameObject("RickShawPosition");
			info.RickShawPosition.transform.SetParent(levels[i].transform);
			// Level 4 of the 20 old-environment levels starts at (400, 2, 204); the count in z
			// keeps the old and new start points apart.
			info.RickShawPosition.transform.position = new Vector3(i * 100, 2, count * 10 + i);
			// Level 4 gives 4 % 3 = 1: 'Level 5: take a photo of the view with the truck', with
			// isPhotoCaptured set.
			info.LevelHelpText = "Level " + (i + 1) + ": " + objectives[i % 3].ToLower() + " with the truck";
			info.ObjectiveText = objectives[i % 3];
			info.isObjectCollection = i % 3 == 0;
			info.isPhotoCaptured = i % 3 == 1;
			info.isCheckpoint = i % 3 == 2;
			// Level 0 gets 30 seconds, level 2 gets 40.
			info.LTime = 30 + 5 * i;
		}
		// The GameObjects go into the named field; the LevelInfoRickShaw components are returned
		// for the caller to store.
		Set(gameplay, fieldName, levels);
		return infos;
	}

	static GameObject Inactive(string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		gameObject.transform.SetParent(parent?.transform);
		return gameObject;
	}

	/// <summary>
	/// A name that TruckGamePlay lacks makes GetField return null, and this line then throws
	/// NullReferenceException.
	/// </summary>
	static void Set(TruckGamePlay gameplay, string fieldName, object value)
	{
		typeof(TruckGamePlay).GetField(fieldName, AnyField).SetValue(gameplay, value);
	}

	// A field of the gameplay, serialized ones too, as the host and the tests look at it.
	public static object Field(TruckGamePlay gameplay, string fieldName) => typeof(TruckGamePlay).GetField(fieldName, AnyField).GetValue(gameplay);
}
