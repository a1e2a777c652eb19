using UnityEngine;

public class npc2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets the run clip to a random speed between 1 and 1.5 and loops it.
		animation["run new"].speed=UnityEngine.Random.Range(1,1.5f);
		animation["run new"].wrapMode = WrapMode.Loop;
	}
}
