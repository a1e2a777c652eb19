/*
 * Drives a chaser that trails the player after a stumble and catches them on a second stumble
 * during the chase. ResetNpc must run first to pick the active monster or human group, since
 * OnStumble, Disappear and ExecuteCatch toggle that group. The follow and catch coroutines share
 * followTime, and setting it to 0 ends any running follow loop.
 */
using UnityEngine;
using System.Collections;

public class npc : MonoBehaviour {
	
	public static 	npc self;
	
	public  GameObject monsterNpcs;
	public GameObject humanNpcs;
	
	private GameObject	curNpc;
	private GameObject	myPlayer;
	
	private Transform	playerTransform;
	private Transform	tr;
	
	private Vector3		targetLoc;
	
	private float		followTime;
	public float		followDistance = 2;
	private float		catchTime;
	private float		disappearDistance;
	
	smoothfollow		cameraScript;
	
	void Awake ()	
	{ self = this;
	}
	
	void Start ()
	{	playerTransform	= player.self.transform;
		tr				= transform;
		cameraScript	= Camera.mainCamera.GetComponent<smoothfollow>();
	}
	
	public void OnStumble ()
	{	//already following: switch to catch state
		// A stumble while the 20-second follow window is open ends that follow and starts the
		// catch.
		if ( followTime > Time.time )
		{	followTime	= 0;
			Catch();
		}
		else
		{	curNpc.SetActiveRecursively(true);
			Follow();
		}
	}
	
	private void Follow() {
		Debug.Log (" follow");
		StartCoroutine( ExecuteFollow() );
	}
	IEnumerator ExecuteFollow ()
	{	followTime	= 0;
		// Yielding a number resumes on the next frame.
		yield return 2;
		followTime	= Time.time + 20;
		//follow behind the player for a while
		while ( followTime > Time.time )
		{	if ( cameraScript.height > 0 )
			{	tr.position	= playerTransform.position - playerTransform.forward * followDistance;
				tr.LookAt( playerTransform );	//turn head
			}
			yield return  1;
		}
		
		disappearDistance	= followDistance;
		// This loop keeps running until Disappear, ResetValue or a catch sets followTime to 0.
		while ( followTime > 0 )	//after 20 seconds, stop following and slowly fall behind
		{	disappearDistance	+= Time.deltaTime *0.1f;
			tr.position	= playerTransform.position - playerTransform.forward * disappearDistance;
			tr.LookAt ( playerTransform );
			yield return 1;
		}
	}
	
	
	private void Catch ()
	{	StartCoroutine( ExecuteCatch() );
	}
	IEnumerator ExecuteCatch ()
	{
		yield return 2;
		
		catchTime	= 0;
		while ( catchTime <= 1 )
		{	catchTime	+= Time.deltaTime * 5;
			tr.position	= Vector3.Lerp( tr.position, playerTransform.position, catchTime );
			tr.LookAt ( playerTransform );
			yield return 1;
		}
		buttoncontrol.self.death();
		player.self.EatMy();
		
		curNpc.SetActiveRecursively(false);
	}
	
	//game start, some parameter reset
	public void ResetValue ()
	{	followTime	= 0;
		// With followTime cleared, OnStumble takes the follow branch.
		OnStumble();
	}
	
	//disappear behind
	public void Disappear() {
		followTime	= 0;
		curNpc.SetActiveRecursively(false);
	}
	
	public void ResetNpc () {
	
		// Characters 0, 1 and 4 get the monster chaser, and all others get the human one.
		if(PersistValues.CurrentCharacter == 0 || PersistValues.CurrentCharacter == 1 || PersistValues.CurrentCharacter == 4) {
		monsterNpcs.SetActiveRecursively(true);
		humanNpcs.SetActiveRecursively(false);
		curNpc = monsterNpcs;
		}
		else {
		monsterNpcs.SetActiveRecursively(false);
		humanNpcs.SetActiveRecursively(true);
		curNpc = humanNpcs;
		}
		
	}
}
