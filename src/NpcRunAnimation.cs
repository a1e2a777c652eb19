using UnityEngine;

public class NpcRunAnimation : MonoBehaviour {
	// Use this for initialization
	void Awake ()
	{
        // Each object picks its speed once, from 0.8 to 1.3. It needs a legacy Animation with a
        // "run" clip.
        animation["run"].speed = Random.Range(0.8f, 1.3f);
	}
}
