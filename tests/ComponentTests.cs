/*
 * Tests single scripts on objects made by hand, outside the GamePlay scene: a vehicle lock bought
 * with coins, wheels flattening terrain, water splashes, a spinning tyre and a photo camera flash.
 * Each test makes its objects, lets Engine.Frame run Awake and Start, then sends triggers with
 * SendMessage and passes time with Engine.Run.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class VehicleLockControllerTests : SceneTest
{
	/// <summary>
	/// Each call makes a fresh locked jeep with the same prefix, number and id, so the second one
	/// can read what the first saved.
	/// </summary>
	static VehicleLockController Jeep()
	{
		VehicleLockController jeep = new GameObject("Jeep").AddComponent<VehicleLockController>();
		jeep.price = 300;
		jeep.islocked = true;
		jeep.jeepNumer = 1;
		jeep.prefix = "Jeep";
		jeep.id = 2;
		jeep.LockIcon = new GameObject("LockIcon");
		return jeep;
	}

	[Fact]
	public void PurchasePaysWithCoinsAndUnlocksForGood()
	{
		PlayerPrefs.SetInt("TotalCoins", 1000);
		VehicleLockController jeep = Jeep();
		Engine.Frame();
		Assert.True(jeep.islocked);
		Assert.True(jeep.LockIcon.activeSelf);

		jeep.Purchase();
		Assert.Equal(700, PlayerPrefs.GetInt("TotalCoins"));
		// The key joins jeepNumer, prefix and id: 1, Jeep, 2.
		Assert.Equal(1, PlayerPrefs.GetInt("1Jeep2"));
		Assert.False(jeep.islocked);
		Assert.False(jeep.LockIcon.activeSelf);

		// Made locked like the first, yet the saved key unlocks it in its first frame.
		VehicleLockController bought = Jeep();
		Engine.Frame();
		Assert.False(bought.islocked);
		Assert.False(bought.LockIcon.activeSelf);
	}
}

public class TerrainDeformationTests : SceneTest
{
	static int Count(TerrainData data, float height) => data.GetHeights(0, 0, 513, 513).Cast<float>().Count(h => h == height);

	[Fact]
	public void WheelFlattensTheTerrainUnderItUntilTheTerrainGoes()
	{
		Terrain terrain = new GameObject("Terrain").AddComponent<Terrain>();
		TerrainData data = terrain.terrainData = new TerrainData { heightmapResolution = 513, size = new Vector3(1000, 600, 1000) };
		float[,] hills = new float[513, 513];
		for (int y = 0; y < 513; y++)
			for (int x = 0; x < 513; x++)
				hills[y, x] = 0.5f;
		data.SetHeights(0, 0, hills);
		terrain.gameObject.AddComponent<ResetTerrainHeight>();
		deformationactivator activator = new GameObject("Activator").AddComponent<deformationactivator>();
		activator.TerrainData = terrain;
		GameObject wheel = new GameObject("Wheel") { tag = "WheelCollider" };
		increaseterrain deformer = wheel.AddComponent<increaseterrain>();
		deformer.enabled = false;
		GameObject body = new GameObject("Body") { tag = "Player" };
		body.AddComponent<increaseterrain>().enabled = false;
		Engine.Frame();

		// The Player-tagged body's deformer stays off; only the collider tagged WheelCollider gets
		// its deformer enabled and given the terrain.
		activator.gameObject.SendMessage("OnTriggerEnter", body.AddComponent<Collider>());
		Assert.False(body.GetComponent<increaseterrain>().enabled);
		activator.gameObject.SendMessage("OnTriggerEnter", wheel.AddComponent<Collider>());
		Assert.True(deformer.enabled);
		Assert.Same(terrain, deformer.myterrain);

		// x 1200 lies past the terrain's 1000-unit width, so no cell changes.
		wheel.transform.position = new Vector3(1200, 0, 600);
		Engine.Frame();
		Assert.Equal(513 * 513, Count(data, 0.5f));

		// At x 200, z 600 the 30 by 30 patch from (87, 292) drops to 0; it spans 200/1000 × 513 ≈
		// 102.6 and 600/1000 × 513 ≈ 307.8, and no other cell changes.
		wheel.transform.position = new Vector3(200, 0, 600);
		Engine.Frame();
		Assert.All(data.GetHeights(87, 292, 30, 30).Cast<float>(), h => Assert.Equal(0f, h));
		Assert.Equal(30 * 30, Count(data, 0f));

		activator.gameObject.SendMessage("OnTriggerExit", wheel.GetComponent<Collider>());
		Assert.False(deformer.enabled);
		// Destroy runs OnDestroy on the terrain's awoken components, ResetTerrainHeight among
		// them, and every cell reads 0.5 again.
		UnityEngine.Object.Destroy(terrain.gameObject);
		Assert.Equal(513 * 513, Count(data, 0.5f));
	}
}

public class SceneScriptTests : SceneTest
{
	[Theory]
	[InlineData(typeof(waterSplash))]
	[InlineData(typeof(waterSplashes))]
	public void PlayerInTheWaterSplashesForASecond(Type splashType)
	{
		GameObject water = new GameObject("Water");
		Component splash = water.AddComponent(splashType);
		GameObject[] splashes = { new GameObject("splash1"), new GameObject("splash2") };
		foreach (GameObject drop in splashes)
		{
			drop.SetActive(false);
			// Both splash types keep the drops in private fields named splash1 and splash2, filled
			// here by reflection.
			splashType.GetField(drop.name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(splash, drop);
		}
		Engine.Frame();

		water.SendMessage("OnTriggerEnter", new GameObject("Log").AddComponent<Collider>());
		Assert.DoesNotContain(splashes, s => s.activeSelf);
		water.SendMessage("OnTriggerEnter", new GameObject("Truck") { tag = "Player" }.AddComponent<Collider>());
		Assert.All(splashes, s => Assert.True(s.activeSelf));
		// After 45 frames the drops are still on; by 55 frames, 1.1 s, they are off.
		Engine.Run(0.9f);
		Assert.All(splashes, s => Assert.True(s.activeSelf));
		Engine.Run(0.2f);
		Assert.DoesNotContain(splashes, s => s.activeSelf);
	}

	[Fact]
	public void TyreTurnsByItsAxesTimesSpeedOverTime()
	{
		TyreSpin tyre = new GameObject("Tyre").AddComponent<TyreSpin>();
		tyre.x = 1;
		tyre.z = -2;
		tyre.speed = 50;
		// 50 frames of 0.02 s at speed 50 bring x to 50 and z to −100.
		Engine.Run(1f);
		Vector3 turned = tyre.transform.rotation.eulerAngles;
		Assert.Equal(50, turned.x, 0.01);
		Assert.Equal(0, turned.y, 0.01);
		Assert.Equal(-100, turned.z, 0.01);
	}

	[Fact]
	public void PhotoCameraFlashesAFifthOfASecondAfterStartFacingThePlayer()
	{
		photoCameraHandle photoCamera = new GameObject("PhotoCamera").AddComponent<photoCameraHandle>();
		photoCamera.flash = new GameObject("flash");
		photoCamera.flash.SetActive(false);
		photoCamera.playertrans = new GameObject("Truck").transform;
		photoCamera.playertrans.position = new Vector3(10, 0, 0);
		// At 9 frames, 0.18 s, there is no flash; 3 frames later, at 0.24 s, it is on, and the
		// camera has yawed 90° toward the truck along x.
		Engine.Run(0.18f);
		Assert.False(photoCamera.flash.activeSelf);
		Engine.Run(0.06f);
		Assert.True(photoCamera.flash.activeSelf);
		Assert.Equal(90, photoCamera.transform.rotation.eulerAngles.y, 0.01);
	}
}
