/*
 * Spawns platforms a fixed lead ahead of this object. It picks each platform type by weighted
 * random choice and reuses a ring pool of poolSize objects per type, and it sometimes places a
 * coin near the platform from a shared ring pool. The gap before the next platform grows with the
 * game area's current speed. Start must fill the pools and total the weights before Update indexes
 * them.
 */
using UnityEngine;
using System.Collections.Generic;


public class MapGenerator : MonoBehaviour {
	private GameAreaMover gameAreaMover;
	/// <summary>
	/// Next coin slot to use; it wraps at poolSize.
	/// </summary>
	private int coinPoolIndex;
	public int poolSize = 5;

	/// <summary>
	/// Start fills this with poolSize nulls, and a null slot means the coin is not yet
	/// instantiated.
	/// </summary>
	private List<GameObject> coinPool = new List<GameObject>();
	public List<Platform> platforms = new List<Platform>();
	public float coinProbability = 0.5f;
	public float instantiationLead = 10f;

	

	public GameObject coinPrefab;
	public GameObject lastInstantiated;
	public float horizontalRandomMax = 2f;
	public float horizontalMin = 1f;

	private float nextHorizontal;
	private float platformProbabilityTotal;
	private int indexOfNextPlatform;
	private int indexOfLastPlatform;


	/// <summary>
	/// Adding nulls up front makes every pool index valid, so Update can test a slot before
	/// anything has been spawned into it.
	/// </summary>
	void Start () {
		gameAreaMover = GameObject.Find("GameArea").GetComponent<GameAreaMover>();
		foreach(Platform platform in platforms){
			platform.Pool.Capacity = poolSize;

		}
		coinPool.Capacity = poolSize;
		for (int i = 0; i < poolSize ; i++) {
			foreach(Platform platform in platforms){
				platform.Pool.Add(null);
			}
			coinPool.Add(null);
		}

		foreach(Platform platform in platforms){
			platformProbabilityTotal += platform.probability;
		}

		indexOfNextPlatform = randomPlatformIndex();
	}
	
	void Update () {
		// The first frame always spawns, because lastInstantiated is null. After that, with both
		// widths 10 and a gap of 2, a new platform spawns once this object is more than 12 units
		// past the last platform, since the lead of 10 is added on the left. indexOfLastPlatform
		// starts at 0.
		if (lastInstantiated == null || transform.position.x - lastInstantiated.transform.position.x + instantiationLead > platforms[indexOfLastPlatform].textureWidth + platforms[indexOfNextPlatform].textureWidth + nextHorizontal){

			// y is uniform in the range y ± verticalMax, shifted by verticalOffSet. For example,
			// verticalMax 3 and offset -2 give y-5 to y+1.
			Vector3 spawnPoint = new Vector3(transform.position.x + instantiationLead, transform.position.y + 2 * Random.value * platforms[indexOfNextPlatform].verticalMax - platforms[indexOfNextPlatform].verticalMax + platforms[indexOfNextPlatform].verticalOffSet, transform.position.z);

			// A null slot means this slot has not been used yet. Once a type has spawned poolSize
			// times, its oldest instance is moved instead, so at most poolSize of each type exist.
			if (platforms[indexOfNextPlatform].Pool[platforms[indexOfNextPlatform].PoolIndex] == null) {
				lastInstantiated = (GameObject)Instantiate(platforms[indexOfNextPlatform].prefab, spawnPoint, Quaternion.identity);
				platforms[indexOfNextPlatform].Pool[platforms[indexOfNextPlatform].PoolIndex] = lastInstantiated;
			}
			else{
				lastInstantiated = platforms[indexOfNextPlatform].Pool[platforms[indexOfNextPlatform].PoolIndex];
				lastInstantiated.transform.position = spawnPoint;
			}
			platforms[indexOfNextPlatform].PoolIndex = (platforms[indexOfNextPlatform].PoolIndex + 1) % poolSize;

			// This is true with probability coinProbability.
			if (Random.value > (1f - coinProbability)){

				// spawnPoint is a value copy, so offsetting it for the coin leaves the placed
				// platform where it is.
				spawnPoint.y += Random.Range(platforms[indexOfNextPlatform].coinMin.y, platforms[indexOfNextPlatform].coinMax.y);
				spawnPoint.x += Random.Range(platforms[indexOfNextPlatform].coinMin.x, platforms[indexOfNextPlatform].coinMax.x);

				if (coinPool[coinPoolIndex] == null){
					coinPool[coinPoolIndex] = (GameObject)Instantiate(coinPrefab, spawnPoint, Quaternion.identity);
				}
				else{
					coinPool[coinPoolIndex].transform.position = spawnPoint;
					// Reactivates a coin that CharacterMover hid when it was collected.
					coinPool[coinPoolIndex].SetActive(true);
				}
				coinPoolIndex = (coinPoolIndex + 1) % poolSize;
			}
			indexOfLastPlatform = indexOfNextPlatform;
			indexOfNextPlatform = randomPlatformIndex();
			// Example: speed 4, random 0.5, horizontalRandomMax 2 and horizontalMin 1 give a gap
			// of 0.5·4·0.5·2+1 = 3.
			nextHorizontal = 0.5f * gameAreaMover.initialSpeed * Random.value * horizontalRandomMax + horizontalMin;	
		}
	}

	/// <summary>
	/// Walks the cumulative weights until they reach the random value. With weights 1 and 3 and a
	/// value of 2.5, current becomes 1 and then 4, so index ends at 2 and the method returns 1. The
	/// 0.00001 lower bound keeps the value above 0, so the loop runs at least once and the result
	/// is never -1.
	/// </summary>
	private int randomPlatformIndex(){
		float randomIndex = Random.Range(0.00001f,platformProbabilityTotal);
		int index = 0;
		float current =0;

		while (randomIndex>current){
			current += platforms[index].probability;
			index++;
		}
		return index-1;
	}

	/// <summary>
	/// Serializable, so the platform list can be edited in the Inspector. The pool and its index
	/// are private fields exposed through properties and exist only at runtime.
	/// </summary>
	[System.Serializable]
	public class Platform{
		public GameObject prefab;
		private int poolIndex;
		public float verticalMax = 3f;
		public float verticalOffSet = -2f;
		public float probability = 1;
		private List<GameObject> pool = new List<GameObject>();
		public List<GameObject> Pool { get { return pool; } set { pool = value; } }
		public int PoolIndex { get { return poolIndex; } set { poolIndex = value; } }
		public float textureWidth = 10f;
		public Vector2 coinMin = new Vector2( -1,-1);
		public Vector2 coinMax = new Vector2(1,1);
	}
}
