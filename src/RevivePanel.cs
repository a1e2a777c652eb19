/*
 * Runs a three-card revive mini-game. OnEnable turns all cards face down at their pivots, then
 * Shuffle shows the winning face on cards[1], hides it and swaps random pairs of cards before
 * enabling taps. Picking the middle button's card flips it to the right face and revives through
 * buttoncontrol, while the outer two end the run with deadReset. Gems can buy a revive outright,
 * and gold can remove one of the two outer cards. The card colliders stay off during any animation
 * so a tap cannot start a second flip.
 */
using UnityEngine;
using System.Collections;

public class RevivePanel : MonoBehaviour 
{
	public UIImageButton cardButton1;
	public UIImageButton cardButton2;
	public UIImageButton cardButton3;
	public UIImageButton removeButton;
	public UIImageButton skipButton;
	public UIImageButton continueButton;
	
	public UILabel removeCardLabel;
	
	public GameObject tapLabel;
	
	/// <summary>
	/// cards and pivots are parallel arrays; OnEnable reads the first three of each, so both need
	/// at least three entries.
	/// </summary>
	public Transform[] cards;
	public Transform[] pivots;
	
	string card_bg = "card bg";
	string card_right = "card a";
	string card_wrong1 = "card 2";
	string card_wrong2 = "card 8";
	
	void ClickCard1()
	{
		StartCoroutine(ShowCard1());
	}
	
	void ClickCard2()
	{
		StartCoroutine(ShowCard2());
	}
	
	void ClickCard3()
	{
		StartCoroutine(ShowCard3());
	}
	
	void ClickContinue()
	{
		// Paying diamonds skips the card game entirely: the panel closes and the player revives
		// straight away.
		if(PersistValues.getDiamond() < PersistValues.ContinuePrice)
		{
			NoMoneyDialog.self.show(PersistValues.ContinuePrice - PersistValues.getDiamond(), MoneyTypeEnum.diamond);
		}
		else
		{
			PersistValues.addDiamond(-PersistValues.ContinuePrice);
			gameObject.SetActiveRecursively(false);
			buttoncontrol.self.Revive();
			
			FlurryAndroid.logEvent( "remove card with gems", true );
		}
	}
	
	void ClickRemoveCard()
	{
		if(PersistValues.getGold() < PersistValues.RemoveCardPrice)
		{
			NoMoneyDialog.self.show(PersistValues.RemoveCardPrice - PersistValues.getGold(), MoneyTypeEnum.gold);
		}
		else
		{
			PersistValues.addGold(-PersistValues.RemoveCardPrice);
			// The remove button is hidden after one use, so gold can remove at most one card per
			// panel opening.
			removeButton.gameObject.SetActiveRecursively(false);
			
			// Random.Range(0,100) returns 0 to 99, so each outer card has a 50 in 100 chance of
			// being removed. cards[1] is never removed.
			if(Random.Range(0,100) < 50)
			{
				cards[0].gameObject.SetActiveRecursively(false);
			}
			else
			{
				cards[2].gameObject.SetActiveRecursively(false);
			}
			
			FlurryAndroid.logEvent( "remove card with gold", true );
		}
	}
	
	void ClickSkip()
	{
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.deadReset();
	
	}
	
	IEnumerator ShowCard1()
	{
		DisableAllCards();
		yield return StartCoroutine(RollCard(cards[0], cardButton1, card_wrong1));
		yield return new WaitForSeconds(1f);
		
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.deadReset();
	}
	
	IEnumerator ShowCard2()
	{
		DisableAllCards();
		// Only this path revives. Shuffle moves the transforms but never reorders the cards array,
		// so cards[1] stays tied to cardButton2 and card_right.
		yield return StartCoroutine(RollCard(cards[1], cardButton2, card_right));
		yield return new WaitForSeconds(1f);
		
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.Revive();
	}
	
	IEnumerator ShowCard3()
	{
		DisableAllCards();
		yield return StartCoroutine(RollCard(cards[2], cardButton3, card_wrong2));
		yield return new WaitForSeconds(1f);
		
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.deadReset();
	}
	
	void OnEnable()
	{
		removeCardLabel.text = string.Empty + PersistValues.RemoveCardPrice;
		
		ChangeSprite(cardButton1, card_bg);
		ChangeSprite(cardButton2, card_bg);
		ChangeSprite(cardButton3, card_bg);
		
		for(int i = 0; i < 3; i++)
		{
			cards[i].position = pivots[i].position;
			// A Y rotation of 180 puts every card face down, which RollCard's direction test
			// relies on.
			cards[i].rotation = Quaternion.Euler(0, 180, 0);
		}
		
		DisableAllCards();
		tapLabel.SetActiveRecursively(false);
		removeButton.gameObject.SetActiveRecursively(false);
		
		StartCoroutine(Shuffle());
	}
	
	IEnumerator Shuffle()
	{
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(RollCard(cards[1], cardButton2, card_right));
		yield return new WaitForSeconds(1);
		yield return StartCoroutine(RollCard(cards[1], cardButton2, card_bg));
		
		// The loop runs for count values 1 to 14, giving 14 swaps.
		int count = 1;
		while(count < 15)
		{
			int ran1 = Random.Range(0, cards.Length);
			int ran2 = ran1;
			// Redraws until the two indices differ, so the array needs at least two cards or this
			// loop never ends.
			while(ran1 == ran2)
			{
				ran2 = Random.Range(0, cards.Length);
			}
			
			Transform card1 = cards[ran1];
			Transform card2 = cards[ran2];
			
			float speed1 = 4f;
			float speed2 = 0.1f;
			
			// Each swap is faster than the last: 4 + 0.1 * count gives 4.1 for the first swap and
			// 5.4 for the fourteenth.
			yield return StartCoroutine(MoveCard(card1, card2, speed1 + speed2 * count++));
		}
		
		tapLabel.SetActiveRecursively(true);
		removeButton.gameObject.SetActiveRecursively(true);
		
		EnableAllCards();
	}
	
	/// <summary>
	/// Both start points are captured before the loop, but each frame lerps from the card's current
	/// position, so movement eases out. Vector3.Lerp clamps t at 1, so the final frame, with factor
	/// above 1, places each card exactly on the other's start.
	/// </summary>
	IEnumerator MoveCard(Transform _card1, Transform _card2, float _speed)
	{
		float factor = 0;
		Vector3 _pos1 = _card1.position;
		Vector3 _pos2 = _card2.position;
		while(factor <= 1)
		{
			factor += Time.deltaTime * _speed;
			_card1.position = Vector3.Lerp(_card1.position, _pos2, factor);
			_card2.position = Vector3.Lerp(_card2.position, _pos1, factor);
			
			yield return 0;
		}
	}
	
	/// <summary>
	/// Turns the card half a revolution about Y, toward 0 when it starts past 90 and toward 180
	/// otherwise. At speed 2 each frame adds 360 * deltaTime degrees, truncated to int; at 60 fps
	/// that is about 6 degrees.
	/// </summary>
	IEnumerator RollCard(Transform _card, UIImageButton _button, string _name)
	{
		int factor = (int)_card.rotation.eulerAngles.y;
		
		// Clamping to 1..179 keeps the start strictly inside the loop's range, so a card resting
		// at 0 or 180 still turns.
		factor = Mathf.Clamp(factor, 1, 179);
		
		int speed = 2;
		int target = 180;
		if(factor > 90)
		{
			speed = -speed;
			target = 0;
		}
		
		int preFactor = factor;
		
		while(factor > 0 && factor < 180)
		{
			factor += (int)(180 * Time.deltaTime * speed);
			factor = Mathf.Clamp(factor, 0, 180);
			
			// Swaps the sprite on the frame the card crosses 90 degrees, while it is edge-on, so
			// the face change is hidden.
			if((preFactor <= 90 && factor >= 90) || (preFactor >= 90 && factor <= 90))
			{
				ChangeSprite(_button, _name);
			}
			
			_card.rotation = Quaternion.Euler(new Vector3(0, factor, 0));
			
			yield return 0;
			
			preFactor = factor;
		}
	}
	
	/// <summary>
	/// A button without a target only logs, and its sprite is left unchanged.
	/// </summary>
	void ChangeSprite(UIImageButton _button, string _name)
	{
		if(_button.target == null)
		{
			Debug.Log("target is null");
			return;
		}
		
		_button.target.spriteName = _name;
		_button.target.MakePixelPerfect();
	}
	
	void EnableAllCards()
	{
		cardButton1.collider.enabled = true;
		cardButton2.collider.enabled = true;
		cardButton3.collider.enabled = true;
	}
	
	void DisableAllCards()
	{
		cardButton1.collider.enabled = false;
		cardButton2.collider.enabled = false;
		cardButton3.collider.enabled = false;
	}
}
