/*
 * Turns a click on a car button into a purchase request: Start caches the child price label and
 * the CarSelectionScript on CarSelectionObject, and OnClick sends the chosen car's number with
 * that price to changeToBought.
 */
using UnityEngine;

public class CarPurchase : MonoBehaviour {

	/// <summary>
	/// Each case in OnClick sends the member's position plus one, so KABU goes as 1 and BADOO as
	/// 14; reordering members needs the switch kept in step.
	/// </summary>
	public enum category  { KABU, TAKSI, MOTO, WAGON,DANFO,SPACE,KEKERE,ESHIN, PICKUP, JIP, BEMA, EGUN,BABA,BADOO };

	public category choice ;


	public GameObject CarSelectionObject;
	public CarSelectionScript css;

	private UILabel price;
	// Use this for initialization
	void Start () {
		// Needs a direct child named price holding a UILabel, or this line throws.
		price = transform.FindChild("price").gameObject.GetComponent<UILabel>();
	
		css = CarSelectionObject.GetComponent<CarSelectionScript>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){

		switch(choice){
		
		case category.KABU:
				// float.Parse throws if the label text is not a number.
				css.changeToBought(1,float.Parse( price.text ) );
				break;
		
		case category.TAKSI:
				css.changeToBought(2,float.Parse( price.text ) );
				break;
		
		case category.MOTO:
				css.changeToBought(3,float.Parse( price.text ) );
				break;
		
		case category.WAGON:
				css.changeToBought(4,float.Parse( price.text ) );
				break;
		
		case category.DANFO:
				css.changeToBought(5,float.Parse( price.text ) );
				break;
		
		case category.SPACE:
				css.changeToBought(6,float.Parse( price.text ) );
				break;
		
		case category.KEKERE:
				css.changeToBought(7,float.Parse( price.text ) );
				break;
		
		case category.ESHIN:
				css.changeToBought(8,float.Parse( price.text ) );
				break;
		
		case category.PICKUP:
				css.changeToBought(9,float.Parse( price.text ) );
				break;
		
		case category.JIP:
				css.changeToBought(10,float.Parse( price.text ) );
				break;
		
		case category.BEMA:
				css.changeToBought(11,float.Parse( price.text ) );
				break;
		
		case category.EGUN:
				css.changeToBought(12,float.Parse( price.text ) );
				break;
		
		case category.BABA:
				css.changeToBought(13,float.Parse( price.text ) );
				break;
		
		case category.BADOO:
				css.changeToBought(14,float.Parse( price.text ) );
				break;
		}
	
	}
}
