using UnityEngine;

public class FinishLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnTriggerEnter(Collider Other)
	{
			
		// Only objects tagged "Bike" count. One side needs a Rigidbody for triggers to fire.
		if (Other.CompareTag ("Bike")) 
		{
			print ("Enter");
		}
	}
}
