using UnityEngine;

public class SwarmCenter : MonoBehaviour {
	
	public float speed;
	
	// Use this for initialization
	void Start () {
		//Set random rotation at start
		transform.Rotate (new Vector3 (0,Random.Range(0f,360f),0));
	}
	
	// Update is called once per frame
	void Update () {
		// speed is degrees per second; deltaTime keeps the spin frame-rate independent, e.g. 30
		// turns 30 degrees each second.
		transform.Rotate (new Vector3(0,speed * Time.deltaTime ,0));
	}
}
