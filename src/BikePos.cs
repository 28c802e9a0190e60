using UnityEngine;

/// <summary>
/// The camera's component: it keeps the offset it had to bike at Start.
/// </summary>
public class BikePos : MonoBehaviour {

	public static BikePos instance;

	// GameManager.GenrateNewBike points this at a new bike's child 2.
	public Transform bike;

	private Vector3 offset;

	void Awake () {
		instance = this;
	}

	void Start () {
		offset = transform.position - bike.position;
	}

	void LateUpdate () {
		transform.position = bike.position + offset;
	}
}
