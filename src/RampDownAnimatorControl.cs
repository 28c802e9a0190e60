using UnityEngine;

public class RampDownAnimatorControl : MonoBehaviour {
	public GameObject rampDown;
	int count = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider collider)
	{
		// The animation plays only on the first trigger or collision contact. Later contacts only
		// raise count.
		if (count == 0) 
		{
			rampDown.transform.GetComponent<Animation> ().Play ();	
		}
		count++;

	}
	
	void OnCollisionEnter(Collision colision)
	{
		if (count == 0) 
		{
			rampDown.transform.GetComponent<Animation> ().Play ();	
		}
		count++;
	}
}
