using UnityEngine;

public class BoostBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		//initial status
		this.transform.rotation = new Quaternion( -90f,0f,0f,90f );

	}
	
	// Update is called once per frame
	void Update () {
	
		


	}
	
	
	void OnTriggerEnter(Collider hit)
	{


		if(hit.CompareTag("Player"))
		{



			// The name must hold a '_' before its suffix, e.g. "Boost_3" gives "Boost"; without
			// one, Substring throws.
			int underscoreIndex = gameObject.name.LastIndexOf('_');
			string prefabName = gameObject.name.Substring(0,underscoreIndex);
			ObjectPoolManager.Instance.Destroy(prefabName,gameObject);

			Records.lightning ++;
			
		}

	}

}
