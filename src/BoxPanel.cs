/*
 * Plays a treasure-box opening and awards one random prize. On enable the box shakes for 1.5
 * seconds and the lid swings open over about a second. A weighted draw then picks a prize, applies
 * it to PersistValues and scales up its display object. Two prize pairs take part in the draw only
 * while their item is locked or its counter is below that item's price; the gold prizes always
 * take part. After the reveal, the lid rotation and the result's scale are restored and the whole
 * panel deactivates itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoxPanel : MonoBehaviour
{
	public Transform boxOpen;
	
	public UISprite resultSprite;
	
	public TweenPosition tween;
	
	public UILabel goldMountLabel;
	
	public GameObject others;
	public GameObject box;
	
	public GameObject[] resultObjs;
	
	private GameObject curResult;
	
	/// <summary>
	/// Draw weights in the order they are checked: indices 0 and 1 belong to item20016 and
	/// item20031, 2 and 3 to item20017 and item20032, and 4 to 9 to gold amounts of 100, 500, 1000,
	/// 1500, 2000 and 2500. All ten sum to 1000.
	/// </summary>
	private int[] probabilities = new int[]{1, 50, 1, 50, 318, 400, 100, 50, 20, 10};
	
	private void ShakeBox()
	{
		tween.enabled = true;
		StartCoroutine(OpenBox());
	}
	
	IEnumerator OpenBox()
	{
		yield return new WaitForSeconds(1.5f);
		tween.enabled = false;
		StartCoroutine(ShowResult());
	}
	
	IEnumerator ShowResult()
	{
		float openTime = 0f;
		Vector3 originAngle = boxOpen.localRotation.eulerAngles;
		while(openTime < 1)
		{
			openTime += Time.deltaTime;
			// Tilts the lid up to 120 degrees on the x axis; openTime can pass 1 slightly on the
			// last frame.
			boxOpen.localRotation = Quaternion.Euler(originAngle.x - 120f * openTime, originAngle.y, originAngle.z);
			yield return 1;
		}
		
		// Example: if both conditional pairs are excluded, total is 318+400+100+50+20+10 = 898. A
		// draw of 350 passes the 318 test, becomes 32 after the subtraction and wins 500 gold.
		int total = 0;
		if(PersistValues.item20016.Unlocked == 0 || PersistValues.item20031.Count < PersistValues.item20016.Price)
		{
			total += probabilities[0];
			total += probabilities[1];
		}
		
		if(PersistValues.item20017.Unlocked == 0 || PersistValues.item20032.Count < PersistValues.item20017.Price)
		{
			total += probabilities[2];
			total += probabilities[3];
		}
		
		total += probabilities[4];
		total += probabilities[5];
		total += probabilities[6];
		total += probabilities[7];
		total += probabilities[8];
		total += probabilities[9];
		
		float ran = Random.Range(0f, total);
		
		if(ran < probabilities[0])
		{
			if(PersistValues.item20016.Unlocked == 0 || PersistValues.item20031.Count < PersistValues.item20016.Price)
			{
				// Unlocking here makes this pair drop out of later draws.
				PersistValues.item20016.Unlocked = 1;
				curResult = resultObjs[0];
				StartCoroutine(ScaleResult(originAngle));
				yield break;
			}
		}
		
		// Each subtraction is gated by the same eligibility test, so the running value stays in
		// step with how total was built.
		if(PersistValues.item20016.Unlocked == 0 || PersistValues.item20031.Count < PersistValues.item20016.Price)
		{
			ran -= probabilities[0];
		}
		
		if(ran < probabilities[1])
		{
			if(PersistValues.item20016.Unlocked == 0 || PersistValues.item20031.Count < PersistValues.item20016.Price)
			{
				PersistValues.item20031.Count ++;
				curResult = resultObjs[1];
				StartCoroutine(ScaleResult(originAngle));
				yield break;
			}
		}

		if(PersistValues.item20016.Unlocked == 0 || PersistValues.item20031.Count < PersistValues.item20016.Price)
		{
			ran -= probabilities[1];
		}
		
		if(ran < probabilities[2])
		{
			if(PersistValues.item20017.Unlocked == 0 || PersistValues.item20032.Count < PersistValues.item20017.Price)
			{
				PersistValues.item20017.Unlocked = 1;
				curResult = resultObjs[2];
				StartCoroutine(ScaleResult(originAngle));
				yield break;
			}
		}
		
		if(PersistValues.item20017.Unlocked == 0 || PersistValues.item20032.Count < PersistValues.item20017.Price)
		{
			ran -= probabilities[2];
		}
		
		if(ran < probabilities[3])
		{
			if(PersistValues.item20017.Unlocked == 0 || PersistValues.item20032.Count < PersistValues.item20017.Price)
			{
				PersistValues.item20032.Count ++;
				curResult = resultObjs[3];
				StartCoroutine(ScaleResult(originAngle));
				yield break;
			}
		}
		
		if(PersistValues.item20017.Unlocked == 0 || PersistValues.item20032.Count < PersistValues.item20017.Price)
		{
			ran -= probabilities[3];
		}
		
		if(ran < probabilities[4])
		{
			// All gold prizes share resultObjs[4]; only the amount label differs.
			PersistValues.addGold(100);
			goldMountLabel.text = "X" + 100;
			curResult = resultObjs[4];
			StartCoroutine(ScaleResult(originAngle));
			yield break;
		}
		
		ran -= probabilities[4];
		
		if(ran < probabilities[5])
		{
			PersistValues.addGold(500);
			goldMountLabel.text = "X" + 500;
			curResult = resultObjs[4];
			StartCoroutine(ScaleResult(originAngle));
			yield break;
		}
		
		ran -= probabilities[5];
		
		if(ran < probabilities[6])
		{
			PersistValues.addGold(1000);
			goldMountLabel.text = "X" + 1000;
			curResult = resultObjs[4];
			StartCoroutine(ScaleResult(originAngle));
			yield break;
		}
		
		ran -= probabilities[6];
		
		if(ran < probabilities[7])
		{
			PersistValues.addGold(1500);
			goldMountLabel.text = "X" + 1500;
			curResult = resultObjs[4];
			StartCoroutine(ScaleResult(originAngle));
			yield break;
		}
		
		ran -= probabilities[7];
		
		if(ran < probabilities[8])
		{
			PersistValues.addGold(2000);
			goldMountLabel.text = "X" + 2000;
			curResult = resultObjs[4];
			StartCoroutine(ScaleResult(originAngle));
			yield break;
		}
		
		ran -= probabilities[8];
		
		if(ran < probabilities[9])
		{
			PersistValues.addGold(2500);
			goldMountLabel.text = "X" + 2500;
			curResult = resultObjs[4];
			StartCoroutine(ScaleResult(originAngle));
			yield break;
		}
	}
	
	IEnumerator ScaleResult(Vector3 boxRot)
	{
		curResult.SetActiveRecursively(true);
		
		float scaleTime = 0f;
		Vector3 scaleVec = curResult.transform.localScale;
		
		// Scales the result from near zero up to its stored scale over about one second.
		while(scaleTime <= 1)
		{
			scaleTime += Time.deltaTime;
			curResult.transform.localScale = scaleVec * scaleTime;
			yield return 0;
		}
		
		// Restores the lid and the result's scale so the next enable starts from the same pose.
		boxOpen.localRotation = Quaternion.Euler(boxRot);
		box.SetActiveRecursively(false);
		curResult.transform.localScale = scaleVec;
		yield return new WaitForSeconds(1f);
		// Deactivating the panel also deactivates curResult, and OnEnable reactivates only the
		// box, so an old result does not show again.
		gameObject.SetActiveRecursively(false);
	}
	
	void OnEnable()
	{
		others.SetActiveRecursively(false);
		box.SetActiveRecursively(true);
		ShakeBox();
	}
}
