/*
 * Runs the shop screen's tabs: store, bank and character pages, plus a character carousel that
 * pushes its index to RoleStore. Every page switch goes through Deactive, which hides all pages,
 * re-enables the tab buttons and refreshes the coin and diamond totals. The chosen tab is then
 * greyed and made untappable to mark it selected. While enabled, the screen is subscribed to
 * PersistValues.updateMoneyDelegate so the totals refresh whenever money changes.
 */
using UnityEngine;
using System.Collections;

public class Store : MonoBehaviour 
{
	public GameObject common;
	public GameObject characterPage;
	public GameObject storePage;
	public GameObject bankPage;
	
	public UIImageButton storeButton;
	public UIImageButton bankButton;
	public UIImageButton characterButton;

	public GameObject[] characters;
	public GameObject leftButton;
	public GameObject rightButton;

	/// <summary>
	/// preCharacterIndex remembers which character object to hide when the index moves.
	/// </summary>
	int characterIndex = 0;
	int preCharacterIndex = 0;

	public GameObject buyButton;


	//总值
	public UILabel coinLabel;
	public UILabel diamondLabel;

	PersistValues.UpdateMoneyDelegate updateMoney;
	
	Color disableColor = Color.gray;
	Color enableColor = Color.white;
	
	public void StorePage()
	{
		Deactive();
		storePage.SetActiveRecursively(true);
		DisableButton(storeButton);		
	}

	public void BankPage()
	{
		Deactive();
		bankPage.SetActiveRecursively(true);
		DisableButton(bankButton);	
	}
	
	public void CharacterPage()
	{
		Deactive();
		characterPage.SetActiveRecursively(true);
		DisableButton(characterButton);	
		
		foreach(GameObject i in characters)
		{
			i.SetActiveRecursively(false);
		}
		
		// Both indices reset to 0 after every character object is hidden, so the carousel always
		// opens on the first character.
		preCharacterIndex = characterIndex = 0;
		changeCharacter();
		
	}

	public void mainMenu()
	{
		gameObject.SetActiveRecursively(false);
		buttoncontrol.self.ShowMainMenu();
	}

	public void leftCharacter()
	{
		characterIndex -- ;
		changeCharacter();
	}

	public void rightCharacter()
	{
		characterIndex ++ ;
		changeCharacter();
	}
	
	void changeCharacter()
	{
		leftButton.SetActiveRecursively(true);
		rightButton.SetActiveRecursively(true);
		// Hides the arrows at the ends. With 9 characters, index 0 hides the left arrow and index
		// 8 hides the right, which keeps the arrows from stepping outside the array.
		if(characterIndex <= 0)
		{
			leftButton.SetActiveRecursively(false);
		}

		if(characterIndex == characters.Length - 1)
		{
			rightButton.SetActiveRecursively(false);
		}

		characters[preCharacterIndex].SetActiveRecursively(false);
		characters[characterIndex].SetActiveRecursively(true);

		preCharacterIndex = characterIndex;
		
		// RoleStore.self must already be set by RoleStore's Awake, and RoleStore maps indices 0 to
		// 8 to roles.
		RoleStore.self.SetCharacterIndex(characterIndex);
	}

	void OnEnable()
	{
		Deactive();
		common.SetActiveRecursively(true);
		StorePage();
		
		// The delegate is created once and cached so OnDisable removes the same instance that
		// OnEnable added, which keeps one subscription per enable.
		if(updateMoney == null)
		{
			updateMoney = new PersistValues.UpdateMoneyDelegate(UpdateValue);
		}
		PersistValues.updateMoneyDelegate += updateMoney;
	}
	
	void OnDisable()
	{
		if(updateMoney == null)
		{
			updateMoney = new PersistValues.UpdateMoneyDelegate(UpdateValue);
		}
		PersistValues.updateMoneyDelegate -= updateMoney;
	}
	
	IEnumerator CheckTapjoyFlag()
	{		
		yield return 1;
	}
	
	void Deactive()
	{
		storePage.SetActiveRecursively(false);
		bankPage.SetActiveRecursively(false);
		characterPage.SetActiveRecursively(false);

		EnableButton(storeButton);
		EnableButton(characterButton);
		EnableButton(bankButton);
		
		UpdateValue();
	}
	
	void UpdateValue()
	{
		coinLabel.text = string.Empty + PersistValues.getGold();
		diamondLabel.text = string.Empty + PersistValues.getDiamond();
	}
	
	void ShowBankPanel()
	{
		bankPage.GetComponent<BankPage>().ShowBankPanel();
	}
	
	void ClickFreeCoin()
	{
		buttoncontrol.self.ShowFreePanel();
	}

	/// <summary>
	/// The tab's color gives the visual state, and the collider controls whether it can be tapped.
	/// </summary>
	void EnableButton(UIImageButton _button)
	{
		_button.target.color = enableColor;
		_button.collider.enabled = true;
	}
	
	void DisableButton(UIImageButton _button)
	{
		_button.target.color = disableColor;
		_button.collider.enabled = false;
	}
}
