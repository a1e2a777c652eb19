/*
 * Gives the attached rigidbody a random spin at start and lets callers stop that spin and later
 * restore the same one.
 */
using UnityEngine;
[RequireComponent (typeof(Rigidbody))]
public class RandomSpin : MonoBehaviour {
[HideInInspector]
public float minAngularVelocity;
[HideInInspector]
public float maxAngularVelocity;
private Vector3 randomAngularVelocity;

void Start(){
	// prevent negative range parameter
	float minAngularVelocityTemp = minAngularVelocity;
	if(minAngularVelocityTemp < 0) minAngularVelocityTemp = 0;
	// Each axis gets a magnitude in the clamped range, e.g. min -2 and max 5 gives a value between
	// 0 and 5.
	randomAngularVelocity.x = Random.Range (minAngularVelocityTemp, maxAngularVelocity);
	randomAngularVelocity.y = Random.Range (minAngularVelocityTemp, maxAngularVelocity);
	randomAngularVelocity.z = Random.Range (minAngularVelocityTemp, maxAngularVelocity);
	// Each axis then flips sign on its own with even odds.
	if (Random.value < 0.5f) randomAngularVelocity.x *= -1;
	if (Random.value < 0.5f) randomAngularVelocity.y *= -1;
	if (Random.value < 0.5f) randomAngularVelocity.z *= -1;
	rigidbody.angularVelocity = randomAngularVelocity;
}

public void Pause () {
	rigidbody.angularVelocity = Vector3.zero;
}

public void Resume () {
	rigidbody.angularVelocity = randomAngularVelocity;
}}
