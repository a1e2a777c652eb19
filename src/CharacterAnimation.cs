/*
 * Wraps one legacy Animation component so callers switch between jump, run, fall and slide clips
 * by method instead of by clip name, with each clip's playback speed set once on wake.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour {
	public	Animation	ani;
	public	string		jumpName	;
	public	string		runName		;
	public 	string		fallName	;
	public 	string		slideName		;
	public	float		jumpSpeed	= 1.0f;
	public  float		runSpeed    = 1.0f;
	public	float		fallSpeed   = 1.0f;
	public	float		slideSpeed	= 1.0f;

	void Awake ()
	{	ani[jumpName].speed   = jumpSpeed;
		ani[runName ].speed   = runSpeed;
		ani[fallName].speed   = fallSpeed;
		ani[slideName].speed	 = slideSpeed;
	}

	public void Stop() { ani.Stop(); }

	public void PlayRun () { ani.Play(runName); }

	public void PlayFall() { ani.Play(fallName); }
	
	public void PlaySlide() { ani.Play(slideName); }
	
	public void PlayJump() { ani.Play(jumpName); }

	public bool IsPlayingFall() { return ani.IsPlaying(fallName); }
	
}
