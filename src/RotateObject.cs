/*
 * Orbits this object around the player's position about world up, at axisSpeed degrees per second.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
    public float axisSpeed;
    public Transform player;

    void Update() {
        transform.RotateAround(player.position, Vector3.up, axisSpeed * Time.deltaTime);
    }
}
