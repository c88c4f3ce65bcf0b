using UnityEngine;

public class GameDriver : MonoBehaviour {

	public static Transform[] platformPrefabs;
	public static Transform nextPlatform;
	public static Transform presentPlatform;

	//RAISED WITH THE TRIGGER AT THE END OF A PLATFORM, WHERE THE NEXT PLATFORM IS JOINED
	public static event System.Action<Transform> onPlatformGenerate;

	// The player's car: reaching the end of a platform has the next one joined there.
	void OnTriggerEnter(Collider hit)
	{
		if (hit.name == "connectingPointEnd" && onPlatformGenerate != null)
		{
			onPlatformGenerate (hit.transform);
		}
	}
}
