using UnityEngine;
using System.Collections;
using Facebook.MiniJSON;
using System.Collections.Generic;

/// <summary>
/// Ads are kept in static lists shared by every banner; they stay null until an AdvertManager has
/// run Awake.
/// </summary>
public class AdvertManager : MonoBehaviour {

	//THIS SCRIPT CONTAINS CODE FOR DOWNLOADING ADS ON THE BANNERS

	//CONTAINS A LIST OF AD FOR BIG BANNERS
	public static List<Texture> myAddList;
	//CONTAINS A LIST OF AD FOR SMALL BANNERS
	public static List<Texture> myAddListSmall;


	//THE URL FOR DOWNLOADING THE ADS ARE TO BE FILLED IN THIS VARIABLES BELOW
	public string url = "http://adx2.twinpine.adatrix.com/get.ad?zone=YOUR_ZONE_ID&adClient=YOUR_AD_CLIENT_ID&srcip=203.0.113.33&ua=android%2070/2.0+%2804.21%29+profile/midp-%C2%AD%E2%80%902.0+configuration/cldc-%C2%AD%E2%80%901.1"; 
	public string urlSmall = "http://adx2.twinpine.adatrix.com/get.ad?zone=YOUR_ZONE_ID&adClient=YOUR_AD_CLIENT_ID&srcip=203.0.113.33&ua=android%2070/2.0+%2804.21%29+profile/midp-%C2%AD%E2%80%902.0+configuration/cldc-%C2%AD%E2%80%901.1"; 

	void Awake(){
	
		//CALL AD STUFF
		myAddList = new List<Texture>();
		// Both lists must exist before any coroutine can call Add; a second AdvertManager replaces
		// them and drops earlier ads.
		myAddListSmall = new List<Texture>();

		WWW www = new WWW(url);
		// All three coroutines wait on the same request, and each one that succeeds queues its own
		// image load from that response.
		StartCoroutine(loadJSON(www));
		StartCoroutine(loadJSON(www));
		StartCoroutine(loadJSON(www));

		//CALL AD STUFF
		www = new WWW(urlSmall);
		StartCoroutine(loadJSONSmall(www));
		StartCoroutine(loadJSONSmall(www));
		StartCoroutine(loadJSONSmall(www));

		
	}

	// Update is called once per frame
	void Update () {
	
	}


	//-----METHODS FOR DOWNLOADING AND CONNECTING TO THE URL-----
	IEnumerator loadJSON(WWW www) {
		
		// A WWW reports success with a null error; a failed request loads no ad.
		yield return www;
			
		if (www.error == null)
		{
			processData(www.text);
		}
	
		
	}
	
	IEnumerator loadJSONSmall(WWW www) {
		
		yield return www;
		
		if (www.error == null)
		{
			processDataSmall(www.text);
		}
		
		
	}
	//-----END OF METHODS FOR DOWNLOADING AND CONNECTING TO THE URL-----




	//-----PROCESS LOADED DATA-----
	void processData(string jsonString) {


		//The response is then converted into a key-value dictionary 
		//that you can use to load images into your texture on-the-fly.
		
		// Deserialize
		var dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

		// The response must be a JSON object with a string "image1"; otherwise dict is null or the
		// lookup throws.
		string image1 = (string)dict["image1"];

		//FORWARD THE AD TO BE LOADED INTO A TEXTURE
		StartCoroutine(loadImage(image1));	
		
	}

	void processDataSmall(string jsonString) {
		
		
		//The response is then converted into a key-value dictionary 
		//that you can use to load images into your texture on-the-fly.
		
		// Deserialize
		var dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		
		string image1 = (string)dict["image1"];
		
		//FORWARD THE AD TO BE LOADED INTO A TEXTURE
		StartCoroutine(loadImageSmall(image1));		
	}
	//-----END OF PROCESS LOADED DATA-----






	

	//-----METHODS FOR LOADING AD TEXTURED FROM THE URL LOCATION-----
	//GENERATE TEXTURES FOR BIG BANNERS
	IEnumerator loadImage (string image) {
		// "image1" is used directly as the image URL.
		WWW www = new WWW (image);
		yield return www;
		
		//PUT THE AD INTO A LIST
		if (www.error == null) {
			// Only successful downloads are added, so the list holds only loaded textures.
			myAddList.Add(www.texture);		
		}
	}
	

	//GENERATE TEXTURES FOR SMALL BANNERS
	IEnumerator loadImageSmall (string image) {
		WWW www = new WWW (image);
		yield return www;

		//PUT THE AD INTO A LIST
		if (www.error == null) {
			myAddListSmall.Add(www.texture);		
		}
	}
	//-----END OF METHODS FOR LOADING AD TEXTURED FROM THE URL LOCATION-----
}
