using UnityEngine;

public class Platform : MonoBehaviour {
	
	/// <summary>
	/// Static, so one flag is shared by every platform and survives scene loads.
	/// </summary>
	public static bool restart;
	
	// Use this for initialization
	void Awake () {

	}
	
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
