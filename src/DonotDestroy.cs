using UnityEngine;

public class DonotDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Survives scene loads, so reloading its scene adds another surviving copy.
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
