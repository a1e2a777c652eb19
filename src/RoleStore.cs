/*
 * Controls the purchase and selection panel for nine characters, indexed 0 to 8 and mapped to
 * RoleItems in PersistValues. Store calls SetCharacterIndex, and ChangeRole then redraws the panel
 * through UpdateContent: a buy button for gold or diamond roles, an exchange plus box button for
 * fragment roles, or an activate button once unlocked. BuyRole pays through Role, which unlocks
 * the item, advances missions 10030 to 10032 and redraws. ActiveRole makes the shown character the
 * current one. The static self is set in Awake, and other classes reach this instance through it.
 */
using UnityEngine;

public class RoleStore : MonoBehaviour 
{
	public static RoleStore self;
	
	public GameObject activeButtonObj;
	public GameObject buyButtonObj;
	public GameObject exchangeButtonObj;
	public GameObject boxButtonObj;
	
	public UIImageButton activeButton;
	public UIImageButton buyButton;
	public UIImageButton exchangeButton;
	public UIImageButton boxButton;
	
	public TweenScale boxTween;
	
	public UILabel activeLabel;
	public UILabel buyLabel;
	public UILabel exchangeLabel;
	
	public GameObject nameObj;
	public GameObject[] names;
	public GameObject goldIcon;
	public GameObject diamondIcon;
	public GameObject fragment_20031Icon;
	public GameObject fragment_20032Icon;
	
	/// <summary>
	/// Index of the character on display, from 0 to 8, set only through SetCharacterIndex.
	/// </summary>
	int curCharacterIndex;
	
	string disabledButtonName = "disable button";
	string activeButtonName = "enable button";
	
	void Awake()
	{
		self = this;
	}
	
	public void BuyRole()
	{
		// Index 0 has no case that buys anything; ChangeRole maps it to item20014.
		switch(curCharacterIndex)
		{
			case 0:
				break;		
			
			case 1:
				Role(PersistValues.item20015);
				break;
			
			case 2:
				Role(PersistValues.item20016);
				break;
				
			case 3:
				Role(PersistValues.item20017);
				break;
				
			case 4:
				Role(PersistValues.item20018);
				break;
			
			case 5:
				Role(PersistValues.item20036);
				break;
				
			case 6:
				Role(PersistValues.item20037);
				break;
				
			case 7:
				Role(PersistValues.item20038);
				break;
				
			case 8:
				Role(PersistValues.item20039);
				break;
		}
	}
	
	public void ActiveRole()
	{
		// Choosing the character that is already current does nothing. Otherwise the value is
		// stored and the panel redrawn so it shows "Currently Actived".
		if(curCharacterIndex == PersistValues.CurrentCharacter)
			return;
		
		PersistValues.CurrentCharacter = curCharacterIndex;
		
		ChangeRole();
	}
	
	/// <summary>
	/// Checks the balance that matches the item's MoneyType: gold, diamonds, or the Count of
	/// fragment item 20031 or 20032. On a shortfall, NoMoneyDialog gets the missing amount and the
	/// method returns before any unlock or mission change. An unmatched MoneyType skips every
	/// branch but still redraws and logs.
	/// </summary>
	void Role(RoleItem item)
	{
		MoneyTypeEnum m = item.MoneyType;
		if(m == MoneyTypeEnum.gold)
		{
			int hasMoney = PersistValues.getGold();
			int needMoney = item.Price;
			
			if(hasMoney < needMoney)
			{
				NoMoneyDialog.self.show(needMoney - hasMoney, m);
				return;
			}
			
			PersistValues.addGold(-needMoney);

			// Unlocked works as a flag: 1 here, and UpdateContent treats 0 as locked.
			item.Unlocked = 1;

			// Any successful unlock completes mission 10030 and adds one to missions 10031 and
			// 10032.
			PersistValues.mission10030.Complete = 1;
			PersistValues.mission10031.CurrentProgress += 1;
			// The test is equality. For example, with Progress 3, the third unlock sets Complete;
			// a fourth makes CurrentProgress 4, which fails the test, but Complete stays 1.
			if(PersistValues.mission10031.CurrentProgress == PersistValues.mission10031.Progress)
			{
				PersistValues.mission10031.Complete = 1;
			}
			PersistValues.mission10032.CurrentProgress += 1;
			if(PersistValues.mission10032.CurrentProgress == PersistValues.mission10032.Progress)
			{
				PersistValues.mission10032.Complete = 1;
			}
		}
		else if(m == MoneyTypeEnum.diamond)
		{
			int hasMoney = PersistValues.getDiamond();
			int needMoney = item.Price;
			
			if(hasMoney < needMoney)
			{
				NoMoneyDialog.self.show(needMoney - hasMoney, m);
				return;
			}
			
			PersistValues.addDiamond(-needMoney);

			item.Unlocked = 1;

			PersistValues.mission10030.Complete = 1;
			PersistValues.mission10031.CurrentProgress += 1;
			if(PersistValues.mission10031.CurrentProgress == PersistValues.mission10031.Progress)
			{
				PersistValues.mission10031.Complete = 1;
			}
			PersistValues.mission10032.CurrentProgress += 1;
			if(PersistValues.mission10032.CurrentProgress == PersistValues.mission10032.Progress)
			{
				PersistValues.mission10032.Complete = 1;
			}
		}
		else if(m == MoneyTypeEnum.fragment_20031)
		{
			// The fragment's Count is the price check here; no gold or diamond balance is read.
			int hasMoney = PersistValues.item20031.Count;
			int needMoney = item.Price;
			
			if(hasMoney < needMoney)
			{
				NoMoneyDialog.self.show(needMoney - hasMoney, m);
				return;
			}

			item.Unlocked = 1;
			
			PersistValues.mission10030.Complete = 1;
			PersistValues.mission10031.CurrentProgress += 1;
			// Missions 10031 and 10032 are complete when their progress reaches the goal.
			if(PersistValues.mission10031.CurrentProgress == PersistValues.mission10031.Progress)
			{
				PersistValues.mission10031.Complete = 1;
			}
			PersistValues.mission10032.CurrentProgress += 1;
			if(PersistValues.mission10032.CurrentProgress == PersistValues.mission10032.Progress)
			{
				PersistValues.mission10032.Complete = 1;
			}
		}
		else if(m == MoneyTypeEnum.fragment_20032)
		{
			int hasMoney = PersistValues.item20032.Count;
			int needMoney = item.Price;
			
			if(hasMoney < needMoney)
			{
				NoMoneyDialog.self.show(needMoney - hasMoney, m);
				return;
			}
			
			item.Unlocked = 1;
			
			PersistValues.mission10030.Complete = 1;
			PersistValues.mission10031.CurrentProgress += 1;
			if(PersistValues.mission10031.CurrentProgress == PersistValues.mission10031.Progress)
			{
				PersistValues.mission10031.Complete = 1;
			}
			PersistValues.mission10032.CurrentProgress += 1;
			if(PersistValues.mission10032.CurrentProgress == PersistValues.mission10032.Progress)
			{
				PersistValues.mission10032.Complete = 1;
			}
		}

		UpdateContent(item);
		
		Statistics.propsBuy("buy " + item.Id);
	}
	
	/// <summary>
	/// Hides every action button and the name group, then shows only the current character's name
	/// and the buttons that fit the item's state.
	/// </summary>
	void UpdateContent(RoleItem item)
	{
		buyButtonObj.SetActiveRecursively(false);
		activeButtonObj.SetActiveRecursively(false);
		exchangeButtonObj.SetActiveRecursively(false);
		boxButtonObj.SetActiveRecursively(false);
		
		nameObj.SetActiveRecursively(false);
		names[curCharacterIndex].SetActiveRecursively(true);
		
		switch(item.Unlocked)
		{
			case 0:
				switch(item.MoneyType)
				{
					case MoneyTypeEnum.gold:
						buyButtonObj.SetActiveRecursively(true);
						buyLabel.text = PersistValues.MountFormat(item.Price);
						
						// Hides the icon of the other currency so only the price's own icon
						// remains.
						diamondIcon.SetActiveRecursively(false);
					break;
					
					case MoneyTypeEnum.diamond:
						buyButtonObj.SetActiveRecursively(true);
						buyLabel.text = PersistValues.MountFormat(item.Price);
						
						goldIcon.SetActiveRecursively(false);
					break;
					
					case MoneyTypeEnum.fragment_20031:
						exchangeButtonObj.SetActiveRecursively(true);
						boxButtonObj.SetActiveRecursively(true);
						// When enough fragments are held, exchange is enabled and the box button
						// stops pulsing and ignores taps. When short, exchange is greyed and the
						// box button pulses and takes taps.
						if(PersistValues.item20031.Count >= item.Price)
						{
							EnableButton(exchangeButton);
							boxTween.enabled = false;
							boxButton.collider.enabled = false;
						}
						else
						{
							DisableButton(exchangeButton);
							boxTween.enabled = true;
							boxButton.collider.enabled = true;
						}
						// Shows progress as held over needed; for example, 3 fragments against a
						// price of 5 reads "3 / 5".
						exchangeLabel.text = PersistValues.item20031.Count + " / " + item.Price;
						
						fragment_20032Icon.SetActiveRecursively(false);
					break;
					
					case MoneyTypeEnum.fragment_20032:
						exchangeButtonObj.SetActiveRecursively(true);
						boxButtonObj.SetActiveRecursively(true);
						if(PersistValues.item20032.Count >= item.Price)
						{
							EnableButton(exchangeButton);
							boxTween.enabled = false;
							boxButton.collider.enabled = false;
						}
						else
						{
							DisableButton(exchangeButton);
							boxTween.enabled = true;
							boxButton.collider.enabled = true;
						}
						exchangeLabel.text = PersistValues.item20032.Count + " / " + item.Price;
						
						fragment_20031Icon.SetActiveRecursively(false);
					break;
				}
			break;
			
			case 1:
				activeButtonObj.SetActiveRecursively(true);
				if(curCharacterIndex == PersistValues.CurrentCharacter)
				{
					activeLabel.text = "Currently Actived";
					DisableButton(activeButton);
				}
				else
				{
					activeLabel.text = "Active";
					EnableButton(activeButton);
				}
			break;
		}
	}
	
	/// <summary>
	/// Setting all three sprite states keeps hover or press from bringing back a different look.
	/// The collider toggle is what actually allows or blocks taps.
	/// </summary>
	void EnableButton(UIImageButton _button)
	{
		_button.target.spriteName = activeButtonName;
		_button.normalSprite = activeButtonName;
		_button.hoverSprite = activeButtonName;
		_button.pressedSprite = activeButtonName;
		
		_button.collider.enabled = true;
	}
	
	void DisableButton(UIImageButton _button)
	{
		_button.target.spriteName = disabledButtonName;
		_button.normalSprite = disabledButtonName;
		_button.hoverSprite = disabledButtonName;
		_button.pressedSprite = disabledButtonName;
		
		_button.collider.enabled = false;
	}
	
	public void SetCharacterIndex(int _index)
	{
		// Must run before any redraw, since ChangeRole and UpdateContent index names and items by
		// this value.
		curCharacterIndex = _index;
		
		ChangeRole();
	}
	
	void ChangeRole()
	{
		switch(curCharacterIndex)
		{
			case 0:
				UpdateContent(PersistValues.item20014);
			break;
		
			case 1:
				UpdateContent(PersistValues.item20015);
			break;
			
			case 2:
				UpdateContent(PersistValues.item20016);
			break;
				
			case 3:
				UpdateContent(PersistValues.item20017);
			break;
				
			case 4:
				UpdateContent(PersistValues.item20018);
			break;
			
			case 5:
				UpdateContent(PersistValues.item20036);
				break;
				
			case 6:
				UpdateContent(PersistValues.item20037);
				break;
				
			case 7:
				UpdateContent(PersistValues.item20038);
				break;
				
			case 8:
				UpdateContent(PersistValues.item20039);
				break;
		}
	}
	
	/// <summary>
	/// Only checks that gold covers item20009's price; nothing is charged here, and the purchase is
	/// handed to NoMoneyDialog.ShowBuyBox.
	/// </summary>
	void BuyBox()
	{
		if(PersistValues.getGold() < PersistValues.item20009.Price)
		{
			NoMoneyDialog.self.show((int)PersistValues.item20009.Price - PersistValues.getGold(), MoneyTypeEnum.gold);
		}
		else
		{
			NoMoneyDialog.self.ShowBuyBox();
		}
	}
}
