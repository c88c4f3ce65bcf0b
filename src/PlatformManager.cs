/*
 * Builds a running chain of platforms. Start registers one pool per prefab and places the launch
 * platform. Each GameDriver.onPlatformGenerate event then spawns a random pooled platform at the
 * given transform and shifts GameDriver's present and next references along. Retired platforms are
 * either moved out of view or returned to their pool one step late.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlatformManager : MonoBehaviour {

	public Transform[] platformPrefabs;
	public Transform launchPlatform;
	public Transform landingPlatform;
	Transform nextPosition;

	public static bool generateNew = false;

	List<Transform> platformQueue;
	List<Transform> platformList;
	Queue<GameObject> platformDestroyList;


	public Transform LaunchPoint;

	// Use this for initialization
	void Start () {
		GameDriver.platformPrefabs = new Transform[platformPrefabs.Length];
		foreach (Transform prefab in platformPrefabs)
			ObjectPoolManager.Instance.CreatePool (prefab.name, new ObjectPool (prefab.gameObject));

		platformQueue = new List<Transform> ();
		platformList = new List<Transform> ();
		platformDestroyList = new Queue<GameObject>();

		platformDestroyList.Clear ();

		launchPlatform = Instantiate (launchPlatform, LaunchPoint.position,new Quaternion(0.0f,0.0f,0.0f, 0.0f)) as Transform;
		GameDriver.nextPlatform = launchPlatform;
		GameDriver.presentPlatform = landingPlatform;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// These are the pool keys GetNextPlatform draws from, so each must equal the name of a prefab
	/// registered in Start.
	/// </summary>
	private static string[] platforms = {
			"connectingPointBegin",
			"connectingPointBegin 1",
			"connectingPointBegin 2",
			"connectingPointBegin 3",
			"connectingPointBegin 4",
			"connectingPointBegin 5",
			"connectingPointBegin 6",
			"connectingPointBegin 7",
			"connectingPointBegin 12"
		};

	/// <summary>
	/// Generate relies on nextPosition having already been set by GenerateNewPlatform.
	/// </summary>
	void Generate()
	{
		Transform tempPlatform = GetNextPlatform();
		tempPlatform.position = nextPosition.position;
		tempPlatform.rotation = nextPosition.rotation;

		GameDriver.presentPlatform = GameDriver.nextPlatform;
		GameDriver.nextPlatform = tempPlatform;
	}

	void OnEnable()
	{
		GameDriver.onPlatformGenerate += GenerateNewPlatform;
	}

	void OnDisable()
	{
		GameDriver.onPlatformGenerate -= GenerateNewPlatform;
	}

	public Transform GetNextPlatform()
	{
		// The integer Range excludes its upper bound, so any index from 0 to 8 can be drawn.
		int Platform_index = UnityEngine.Random.Range (0, platforms.Length);
		return ObjectPoolManager.Instance.Spawn(platforms[Platform_index], Vector3.zero).transform;
	}

	public void GenerateNewPlatform(Transform position)
	{
		Transform tempPlatform = GameDriver.presentPlatform;
		nextPosition = position;

		if (tempPlatform.name.CompareTo ("bus_stop") == 0) {
			tempPlatform.position = new Vector3 (0, -400, -400);
			Generate ();
			generateNew = false;
		} else if (tempPlatform.name.CompareTo ("Start Platform(Clone)") == 0) {
			tempPlatform.position = new Vector3 (0, -400, -400);
			Generate ();
			generateNew = false;
		} else {
			// ステージが更に生成される前に以前生成されたステージを破棄する
			platformDestroyList.Enqueue(tempPlatform.gameObject);
			Generate ();
			generateNew = false;
			// The first retired platform only fills the queue. From the second one on, the oldest
			// is returned to its pool, so the most recently retired platform stays in the scene
			// for one more step.
			if (platformDestroyList.Count >= 2)
			{
				GameObject platform = platformDestroyList.Dequeue();
				// The pool key is the object name up to its last underscore, so
				// "connectingPointBegin 3_4" gives "connectingPointBegin 3". A name with no
				// underscore makes Substring throw.
				int underscoreIndex = platform.name.LastIndexOf('_');
				string prefabName = platform.name.Substring(0,underscoreIndex);
				ObjectPoolManager.Instance.Destroy(prefabName, platform);
			}
		}
	}
}
