using UnityEngine;

public class npc2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each instance runs at a random speed between 1 and 1.5 so crowds don't move in step.
		float r1 = UnityEngine.Random.Range(1,1.5f);
		animation["run new"].speed=r1;
		animation["run new"].wrapMode = WrapMode.Loop;
	}
}
