/*
 * Runs a power-up shop for five items held in PersistValues: OnEnable fills each row's count,
 * price and description labels, and the buy entry points charge gold or diamonds through one
 * shared purchase routine. A purchase takes the item's price from the matching currency, adds the
 * item's Unit to its Count, refreshes that row and reports the purchase to Statistics. If the
 * player is short, NoMoneyDialog shows the missing amount and nothing changes. Item 20001's price
 * grows with the amount already owned, and the purchase check and the price label use the same
 * formula for it.
 */
using UnityEngine;

public class PowerupStore : MonoBehaviour 
{
	public GameObject boxPanel;
	
	public UILabel countLabel20001;
	public UILabel countLabel20002;
	public UILabel countLabel20004;
	public UILabel countLabel20005;
	public UILabel countLabel20009;
	
	public UILabel priceLabel20001;
	public UILabel priceLabel20002;
	public UILabel priceLabel20004;
	public UILabel priceLabel20005;
	public UILabel priceLabel20009;
	
	public UILabel desLabel20001;
	public UILabel desLabel20002;
	public UILabel desLabel20004;
	public UILabel desLabel20005;
	public UILabel desLabel20009;
	
	/// <summary>
	/// Each buyNNNNN method takes no arguments, so it can be wired directly to a button, and it
	/// pairs one PersistValues item with its own count and price labels.
	/// </summary>
	public void buy20001()
	{
		buy(PersistValues.item20001, countLabel20001, priceLabel20001);
	}
	
	public void buy20002()
	{
		buy(PersistValues.item20002, countLabel20002, priceLabel20002);
	}
	
	public void buy20004()
	{
		buy(PersistValues.item20004, countLabel20004, priceLabel20004);
	}
	
	public void buy20005()
	{
		buy(PersistValues.item20005, countLabel20005, priceLabel20005);
	}
	
	public void buy20009()
	{
		buy(PersistValues.item20009, countLabel20009, priceLabel20009);
	}
	
	/// <summary>
	/// Branches on the item's currency; any value other than gold is charged in diamonds. The check
	/// runs before anything is deducted, so a shortfall leaves both the balance and Count
	/// unchanged.
	/// </summary>
	void buy(NormalItem _item, UILabel _numLabel, UILabel _priceLabel)
	{
		MoneyTypeEnum type = _item.MoneyType;
		if(type == MoneyTypeEnum.gold)
		{
			int hasMoney = PersistValues.getGold();
			int needMoney = (int)_item.Price;
			// Item 20001 costs Price times (Count + 1). For example, Price 100 with Count 2
			// charges 300, and the result is truncated to int.
			if(_item.Id.Equals("20001"))
			{
				needMoney = (int)(_item.Price * (_item.Count + 1)); 
			}
			
			if(hasMoney < needMoney)
			{
				NoMoneyDialog.self.show(needMoney - hasMoney, _item.MoneyType);
				return;
			}
			
			PersistValues.addGold(-needMoney);
			
			_item.Count += _item.Unit;
		}
		else
		{
			int hasMoney = PersistValues.getDiamond();
			int needMoney = (int)_item.Price;
			
			if(hasMoney < needMoney)
			{
				NoMoneyDialog.self.show(needMoney - hasMoney, _item.MoneyType);
				return;
			}
			
			PersistValues.addDiamond(-needMoney);
			
			_item.Count += _item.Unit;
		}
		
		// The description is passed as null because a purchase never changes it, so only the count
		// and price labels are rewritten.
		UpdateContent(_item, _numLabel, _priceLabel, null);
		
		Statistics.propsBuy("buy " + _item.Id);
	}
	
	/// <summary>
	/// Writes Count into the amount label. Null price or description labels are skipped. For 20001
	/// the price shown is the next purchase's cost, using the same formula as buy.
	/// </summary>
	void UpdateContent(NormalItem _item, UILabel _mountLabel, UILabel _priceLabel, UILabel _desLabel)
	{
		_mountLabel.text = string.Empty + _item.Count;
		if(_priceLabel != null)
		{
			if(_item.Id.Equals("20001"))
			{
				_priceLabel.text = PersistValues.MountFormat((int)(_item.Price * (_item.Count + 1)));
			}
			else
			{
				_priceLabel.text = PersistValues.MountFormat((int)_item.Price);
			}
		}
		
		if(_desLabel != null)
		{
			_desLabel.text = _item.Description;
		}
	}
	
	void OnEnable()
	{
		UpdateContent(PersistValues.item20001, countLabel20001, priceLabel20001, desLabel20001);
		UpdateContent(PersistValues.item20002, countLabel20002, priceLabel20002, desLabel20002);
		UpdateContent(PersistValues.item20004, countLabel20004, priceLabel20004, desLabel20004);
		UpdateContent(PersistValues.item20005, countLabel20005, priceLabel20005, desLabel20005);
		UpdateContent(PersistValues.item20009, countLabel20009, priceLabel20009, desLabel20009);
	}
	
	/// <summary>
	/// Charges item20009's gold price and opens boxPanel. The item's Count is not changed here, and
	/// the row is refreshed only after a successful charge.
	/// </summary>
	void OpenBox()
	{
		if(PersistValues.getGold() < PersistValues.item20009.Price)
		{
			NoMoneyDialog.self.show((int)PersistValues.item20009.Price - PersistValues.getGold(), MoneyTypeEnum.gold);
		}
		else
		{
			boxPanel.SetActiveRecursively(true);
		
			PersistValues.addGold(-(int)PersistValues.item20009.Price);
			UpdateContent(PersistValues.item20009, countLabel20009, priceLabel20009, desLabel20009);
			
			Statistics.propsBuy("buy box");
		}
	}
}
