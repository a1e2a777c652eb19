/*
 * Runs the in-game store screen for eight currency packs. On enable it fills each pack's price and
 * amount display, then polls PurchaseManager until product data arrives, and only then allows
 * purchases. A buy request records the pack slot and sets PurchaseManager.buyState to loading.
 * Update then watches that shared state each frame: on success it credits gold for slots 1 to 4 or
 * diamonds for slots 5 to 8, and then returns to idle. The coin and diamond labels refresh after a
 * credit and whenever PersistValues raises its money delegate, which this component subscribes to
 * only while enabled.
 */
using UnityEngine;
using System.Collections;

public class BankPage : MonoBehaviour
{
	public GameObject loadingPanel;
	
	public UILabel coinLabel;
	public UILabel diamondLabel;
	
	public GameObject bankPanel;
	
	public BankValueSet set20019;
	public BankValueSet set20020;
	public BankValueSet set20021;
	public BankValueSet set20022;
	public BankValueSet set20023;
	public BankValueSet set20024;
	public BankValueSet set20025;
	public BankValueSet set20026;
	
	/// <summary>
	/// Stays false until product data loads and while a purchase is pending, so the Buy methods
	/// ignore input during those times.
	/// </summary>
	private bool canBuy = false;
	
	/// <summary>
	/// One cached delegate instance is added in OnEnable and removed in OnDisable, so each enable
	/// and disable pair leaves the subscription as it was.
	/// </summary>
	private PersistValues.UpdateMoneyDelegate updateMoney;
	
	/// <summary>
	/// Slot number of the pending purchase, read by Update's switch to pick which pack to credit;
	/// set to -1 once the purchase has been handled.
	/// </summary>
	private int buyId;
	
	/// <summary>
	/// Each Buy method maps to one pack slot, 20019 to 1 up through 20026 to 8, matching the cases
	/// in Update.
	/// </summary>
	void Buy20019()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(1);
	}
	
	void Buy20020()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(2);
	}
	
	void Buy20021()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(3);
	}
	
	void Buy20022()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(4);
	}
	
	void Buy20023()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(5);
	}
	
	void Buy20024()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(6);
	}
	
	void Buy20025()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(7);
	}
	
	void Buy20026()
	{
		if(!canBuy)
		{
			return;
		}
		
		checkBuyResult(8);
	}
	
	void OnEnable()
	{
		StartCoroutine(checkProduct());
		
		set20019.SetValue(PersistValues.item20019);
		set20020.SetValue(PersistValues.item20020);
		set20021.SetValue(PersistValues.item20021);
		set20022.SetValue(PersistValues.item20022);
		
		set20023.SetValue(PersistValues.item20023);
		set20024.SetValue(PersistValues.item20024);
		set20025.SetValue(PersistValues.item20025);
		set20026.SetValue(PersistValues.item20026);
		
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
	
	IEnumerator checkProduct()
	{
		//"productDataState = 0, Nothing"
	    //"productDataState = 1, Success"
	    //"productDataState = -1, Fail"
		
		PurchaseManager.CanBuy();
		PurchaseManager.RequestProductData();
		loadingPanel.SetActiveRecursively(true);
		canBuy = false;
		while(true)
		{
			if(PurchaseManager.productDataState == 1)
			{
				canBuy = true;
				break;
			}
			else if(PurchaseManager.productDataState == -1)
			{
				break;
			}
			// Yields once per frame; Unity treats the value 2 as nothing more than a one-frame
			// wait.
			yield return 2;
		}
		
		// Resets the shared state so a later OnEnable waits for a fresh response instead of
		// reusing this one.
		PurchaseManager.productDataState = 0;
		loadingPanel.SetActiveRecursively(false);
	}
	
	void checkBuyResult(int _id)
	{
		//"buyState = 0, Nothing"
	    //"buyState = 1, Loading"
	    //"buyState = 3, Success"
	    //"buyState = -1, Incomplate"
		//"buyState = -2, Do nothing
		PurchaseManager.BuySomeThing(_id);
		loadingPanel.SetActiveRecursively(true);
		canBuy = false;
		// Marks the purchase as loading so Update keeps the store blocked until PurchaseManager
		// reports an outcome.
		PurchaseManager.buyState = 1;
		buyId = _id;
	}
	
	void Update()
	{
		if(PurchaseManager.buyState == -2)
		{
			return;
		}
		
		// Because the block below sets buyState to -2 in this same frame, a success is credited
		// only once. Example: buyId 6 adds item20024.Count diamonds.
		if(PurchaseManager.buyState == 3)
		{
			Debug.Log("buy success");
			switch(buyId)
			{
			//gold
			case 1:
				PersistValues.addGold(PersistValues.item20019.Count);
				break;
			case 2:
				PersistValues.addGold(PersistValues.item20020.Count);
				break;
			case 3:
				PersistValues.addGold(PersistValues.item20021.Count);
				break;
			case 4:
				PersistValues.addGold(PersistValues.item20022.Count);
				break;
			//diamond
			case 5:
				PersistValues.addDiamond(PersistValues.item20023.Count);
				break;
			case 6:
				PersistValues.addDiamond(PersistValues.item20024.Count);
				break;
			case 7:
				PersistValues.addDiamond(PersistValues.item20025.Count);
				break;
			case 8:
				PersistValues.addDiamond(PersistValues.item20026.Count);
				break;
			}
			UpdateValue();
		}
		
		// Any state other than loading, including failure (-1), ends the purchase: the loading
		// panel hides, buying is enabled again and the state goes back to idle.
		if(PurchaseManager.buyState != 1)
		{
			loadingPanel.SetActiveRecursively(false);
			canBuy = true;
			PurchaseManager.buyState = -2;
			buyId = -1;
		}
	}
	
	void UpdateValue()
	{
		// Only coinLabel is null-checked; both labels are written under that one check.
		if(coinLabel != null)
		{
			coinLabel.text = string.Empty + PersistValues.getGold();
			diamondLabel.text = string.Empty + PersistValues.getDiamond();
		}
	}
	
	void ExitBankPanel()
	{
		bankPanel.SetActiveRecursively(false);
	}
	
	public void ShowBankPanel()
	{
		// Returns early when this store object is already active; otherwise only bankPanel is
		// activated.
		if(gameObject.active)
		{
			return;
		}
		
		bankPanel.SetActiveRecursively(true);
	}
}
