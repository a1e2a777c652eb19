/*
 * Drives a follow camera from LateUpdate, which runs after other objects have moved in the frame.
 * Each frame it can sway its yaw (SetWander) and adds random jitter while a shake timer runs.
 * Then, unless a death shake has set ifdead, it places itself distance behind and height above the
 * target with damped yaw and height when iflook is set, and looks at the target. Other scripts
 * control it through the static self.
 */
using UnityEngine;

public class smoothfollow : MonoBehaviour {
	
	public static smoothfollow self;
 
	public Transform					target;
	public float					distance=10.0f;
	public float					height=5.0f;
	public float					heightDamping=1;
	public float					rotationDamping=1;
	public bool						iflook;
	
	/// <summary>
	/// Both arrays are indexed by MapManager.self.CurLevel - 1, so only levels 1 to 4 are valid.
	/// For example, level 1 gives a high height of 2.
	/// </summary>
	float[] highHeights = new float[]{2,1.5f,1f, 1f};
	float[] lowHeights = new float[]{-1.5f, -1.5f, -1.5f, -1.5f};
	
	private bool ifShake;
	private float shakeTime;
	private bool ifdead;
	
	
	private Transform							tr;
	
	// Temporary during LateUpdate;
	private float							wantedRotationAngle;
	private float 							wantedHeight;
	private float							currentRotationAngle;
	private float							currentHeight;
	private Quaternion						currentRotation;
	
	private bool bWander;
	
	void Awake(){
		self = this;
		tr = transform;
	}
	
	void LateUpdate(){
		
		wander();
		
		// Each frame of a shake adds an offset between -0.1 and 0.1 on each axis. When iflook is
		// off or ifdead is set, these offsets build up. Otherwise the follow step below overwrites
		// the position.
		if (ifShake && shakeTime > Time.time)
		{
			float randomx = Random.Range(0.1f,-0.1f);
			float randomy = Random.Range(0.1f,-0.1f);
			float randomz = Random.Range(0.1f,-0.1f);
			tr.position += new Vector3(randomx, randomy, randomz);
		}
		else if(ifShake && shakeTime <= Time.time)
		{
			ifShake = false;	
		}
		
		// ifdead is set by ShakeCamera(1). It stops all following and looking, so only shake moves
		// the camera.
		if(!ifdead)
		{
			if (!target)
				return;
			if(iflook){
				// Calculate the current rotation angles
				wantedRotationAngle = target.eulerAngles.y;
				wantedHeight = target.position.y + height;
				
				currentRotationAngle = tr.eulerAngles.y;
				// Height is eased further down. With heightDamping 1 at 60 fps, each frame closes
				// about 1/240 of the gap, four times slower than the yaw.
				currentHeight = tr.position.y;
				
				// Damp the rotation around the y-axis
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
				
				// Damp the height
				currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime*0.25f);
				
				// Convert the angle into a rotation
				currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
				
				// Set the position of the camera on the x-z plane to:
				// distance meters behind the target
				tr.position = target.position;
				// This subtracts distance along Vector3.forward rotated by the damped yaw. For
				// example, yaw 0 and distance 10 put the camera 10 units toward -z from the
				// target.
				tr.position -= currentRotation * Vector3.forward * distance;
				
				// Set the height of the camera
				tr.position = new Vector3(tr.position.x, currentHeight, tr.position.z);
			}
			
			tr.LookAt (target);
		}
	}
	
	/// <summary>
	/// Clears ifdead so that following resumes on the next LateUpdate.
	/// </summary>
	public void setifdead()
	{
		ifdead = false;	
	}
	
	public void setlook(){
		iflook=true;
	}
	
	public void notsetlook(){
		iflook=false;
	}
	
	public void SetLowheight()
	{
		height = lowHeights[MapManager.self.CurLevel-1];
	}
	
	public void SetHighHeigh()
	{
		height = highHeights[MapManager.self.CurLevel-1];	
	}
	
	/// <summary>
	/// num chooses the shake. 1 shakes for 0.7 s and freezes following. 0 shakes for 0.7 s and
	/// resumes following. 6 shakes for 6 s and leaves ifdead as it is. Any other value keeps the
	/// old shakeTime, so the shake ends on the next frame if that time has already passed.
	/// </summary>
	public void ShakeCamera(int num)
	{
		ifShake = true;
		if (num == 1) {
			ifdead = true;	
			shakeTime = Time.time + 0.7f;
		}

		else if(num == 0)
		{
			ifdead = false;
			shakeTime = Time.time + 0.7f;	
		}
		else if(num == 6)
		{
			shakeTime = Time.time + 6f;	
		}
	}
	
	public void setTarget(Transform see){
		// With a null target, LateUpdate returns before LookAt, so the camera stays where it is.
		if(see==null){
			target=null;
			return;
		}
		target=see;
	}
	
	public void SetWander(bool _flag)
	{
		bWander = _flag;
	}
	private void wander()
	{
		if(!bWander)
			return;
		// Sin of the time times 0.04 gives a yaw step per frame between -0.04 and 0.04 degrees.
		// The direction reverses about every 3.1 s.
		float random = Mathf.Sin(Time.time) * 0.04f;
		tr.Rotate(0, random, 0);
		
	}
}
