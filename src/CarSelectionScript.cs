using UnityEngine;

public class CarSelectionScript : MonoBehaviour {

	//THE PLAYER'S MONEY, SET BY THE SCENE
	public float money;
	//bought[car] FOR CARS 1 TO 14; INDEX 0 IS UNUSED
	public bool[] bought = new bool[15];

	// Buys the car when it isn't bought yet and the money covers its price.
	public void changeToBought(int car, float price){

		if( !bought[car] && money >= price ){
			money -= price;
			bought[car] = true;
		}
	}
}
