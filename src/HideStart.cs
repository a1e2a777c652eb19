using UnityEngine;
using System.Collections;

/// <summary>
/// On a trigger past the start spot: once the runner is through, the start spot is hidden.
/// </summary>
public class HideStart : MonoBehaviour
{
	public static HideStart self;
	
	public GameObject startSpot;
	public float hideDelay = 3f;
	
	void Awake()
	{
		self = this;
	}
	
	void OnTriggerEnter(Collider other)
	{
		StartCoroutine(Hide());
	}
	
	IEnumerator Hide()
	{
		yield return new WaitForSeconds(hideDelay);
		startSpot.SetActiveRecursively(false);
	}
	
	public void StopHide()
	{
		StopAllCoroutines();
	}
}
