using UnityEngine;

public class BikeCamera : MonoBehaviour {

	public Transform target;
	public Vector3 offset = new Vector3 (0, 2, -5);

	// Runs after the bike has moved in Update, keeping the camera at a fixed offset from it.
	void LateUpdate () {
		transform.position = target.position + offset;
	}
}
