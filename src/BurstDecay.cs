using UnityEngine;

public class BurstDecay : MonoBehaviour {

	private float timeToDecay;
	private bool startDecay;
	// Use this for initialization
	void OnEnable () {
	
		startDecay = false;
		// Returns itself to the pool 3 seconds after each activation, so a reused copy waits again.
		timeToDecay = Time.time + 3;

	}


	public void startDecayTime(){
	
		startDecay = true;
		Debug.Log("I am called");

	}
	// Update is called once per frame
	void Update () {

			Debug.Log("And so am i....");
			if( Time.time > timeToDecay ){

					// The name must hold a '_' before its suffix, e.g. "Burst_2" gives "Burst";
					// without one, Substring throws.
					int underscoreIndex = gameObject.name.LastIndexOf('_');

					string prefabName = gameObject.name.Substring(0,underscoreIndex);
					
					ObjectPoolManager.Instance.Destroy(prefabName,gameObject);

					startDecay = false;
			
			}
	}
}
