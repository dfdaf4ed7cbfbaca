/*
 * Copies the full heightmap in Start and writes it back in OnDestroy, so terrain edits made
 * meanwhile are undone.
 */
using UnityEngine;

[RequireComponent(typeof(Terrain))]
public class ResetTerrainHeight : MonoBehaviour 
{
	private Terrain terrain;
	private float[,] originalHeights;

	void OnDestroy()
	{
		terrain.terrainData.SetHeights (0, 0, originalHeights);
	}

	void Start () 
	{
		terrain = GetComponent<Terrain>();
		originalHeights = terrain.terrainData.GetHeights(0, 0, terrain.terrainData.heightmapWidth, terrain.terrainData.heightmapHeight);
	}
}
