using UnityEngine;

public class TyreRotator : MonoBehaviour {

	public int speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Turns by speed every frame without deltaTime, so the spin rate follows the frame rate.
		transform.Rotate (Vector3.forward * speed);
		
	}
}
