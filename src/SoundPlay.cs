/*
 * Holds the character's audio sources and plays, stops or queries each one on request.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour {
	public AudioSource	runSource;
	public AudioSource	jumpSource;
	public AudioSource	fallSource;
	public AudioSource	landSource;
	public AudioSource	burnSource;
	public AudioSource	hitWallSource;
	public AudioSource	trapSource;
	public AudioSource	slideSource;
	public AudioSource skillSource;
	public AudioSource coinSource;
	
	private float coinTime;

	public void runSound() {	runSource.Play();	}
	public void	jumpSound() {	jumpSource.Play();	}
	public void	jumpLandSound() {	landSource.Play();	}
	public void	deadSound() {	hitWallSource.Play();	}
	public void	burnSound() {
		burnSource.Play();
	}
	
	/// <summary>
	/// Coins within one second of each other raise the pitch, and a longer gap resets it to 1. At
	/// 60 frames per second each quick pickup adds about 0.017.
	/// </summary>
	public void coinSound(){
		if(coinTime < Time.time){
			coinSource.pitch = 1.0f;
		}
		coinTime = Time.time + 1.0f;
		coinSource.pitch += Time.deltaTime;
		coinSource.Play();	
	}
	
	public void fallSound() { fallSource.Play();	 }
	public void slipSound() { slideSource.Play();	}
	public void springSound() {}
	public void windSound() {}
	
	public void runStop() { runSource.Stop();	 }
	
	/// <summary>
	/// Report whether the run, jump and hit-wall sources are currently playing.
	/// </summary>
	public bool isRun() { 	return runSource.isPlaying; }
	public bool isJump() { 	return jumpSource.isPlaying; }
	public bool isDead() { return hitWallSource.isPlaying; }

}
