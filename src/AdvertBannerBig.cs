using UnityEngine;

public class AdvertBannerBig : MonoBehaviour {

	public Texture myTexture;

	// Use this for initialization
	void Start () {

		renderer.material.mainTexture = myTexture;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//WHENEVER AN AD BANNER IS DISPLAYED, THIS METHOD IS CALLED
	public void ProjectAd(){
	
		// Random.Range(0, 0) would give 0 and index an empty list; while no ad has loaded, the
		// texture set in Start stays.
		if( AdvertManager.myAddList.Count > 0 ){

			//GENERATE A RANDOM NUMBER
			int rnd = Random.Range (0, AdvertManager.myAddList.Count);

			//SELECT AN AD FROM THE SEVERAL AD LISTS FOR PROJECTION
			renderer.material.mainTexture = AdvertManager.myAddList [rnd];
		}

	}
}
