/*
 * While enabled, stamps a 30 by 30 block of the constant desireHeight into the heightmap under
 * this object whenever it moves inside the terrain's bounds; Start builds the block and Update
 * maps position to heightmap indices.
 */
using UnityEngine;

public class increaseterrain : MonoBehaviour {

	public Terrain myterrain;
	private int HMwidth;
	private int HMheight;
	private int posXInTerrain;
	private int posYInTerrain;

	private float desireHeight;


	private Vector3 previousCoordinates;
	private	float[,] heights ;
	private	int size = 30;
	// Use this for initialization
	void Start () {
		HMwidth = myterrain.terrainData.heightmapWidth;
		HMheight = myterrain.terrainData.heightmapHeight;
		heights = new float[size, size];
		for (int i = 0; i < size; ++i) {
			for (int j = 0; j < size; ++j) {
				heights [i, j] = desireHeight;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		Vector3 cordinates = transform.position - myterrain.gameObject.transform.position;

		// Unmoved since the last accepted write, so there is nothing to stamp.
		if (cordinates.Equals (previousCoordinates)) {
			return;

		}


		if (cordinates.x > myterrain.terrainData.size.x || cordinates.y > myterrain.terrainData.size.y || cordinates.z > myterrain.terrainData.size.z)
			return;
		if (cordinates.x <	0 ||cordinates.y <0 ||cordinates.z <0)
			return;

		previousCoordinates = cordinates;
		Vector3 relativeCoordinates;

		// Normalises to 0..1 then scales to samples; e.g. x 250 on a 500-wide terrain with
		// heightmapWidth 513 gives column 256, so the block covers 241 to 270.
		relativeCoordinates.x = (cordinates.x / myterrain.terrainData.size.x);
		relativeCoordinates.y = cordinates.y / myterrain.terrainData.size.y;
		relativeCoordinates.z = cordinates.z / myterrain.terrainData.size.z;

		posXInTerrain = (int)(relativeCoordinates.x * HMwidth);
		posYInTerrain = (int)(relativeCoordinates.z * HMheight);
		int HALF = size / 2;
		// Skips centres within HALF samples of index 0 or 513, so the whole block stays inside
		// those bounds.
		if (posXInTerrain + HALF > 513 || posYInTerrain + HALF > 513)
			return;
		if (posXInTerrain - HALF < 0 || posYInTerrain - HALF < 0)
			return;
		myterrain.terrainData.SetHeightsDelayLOD (posXInTerrain -HALF, posYInTerrain - HALF, heights);
	}
}
