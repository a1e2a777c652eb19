/*
 * Saves the camera's starting position and rotation in Awake, and InitCamera restores both,
 * reached through the static self.
 */
using UnityEngine;

public class CameraWander : MonoBehaviour {
 
	public static CameraWander		self;
	
	private Vector3 				initLoc;
	private Quaternion				initRot;
	
	
	
	void Awake()
	{
		initLoc = transform.position;
		initRot = transform.rotation;
		self = this;
	}
	
	public void InitCamera()
	{
		transform.position = initLoc;
		transform.rotation = initRot;
	}
}
