/*
 * Shared dialog host reached through the static self set in Awake; it toggles the shortage,
 * confirmation and box-purchase dialogs and the bank panel. Confirmation runs through
 * confirmDelegate, which callers must assign before ShowConfirm, since ConfirmYes invokes it and
 * then hides the dialog.
 */
using UnityEngine;

public class NoMoneyDialog : MonoBehaviour
{
	public static NoMoneyDialog self;
	public GameObject noMoneyDialog;
	public UILabel label;
	
	public GameObject comfirmDialog;
	
	public GameObject buyBoxDialog;
	public GameObject boxPanel;
	
	public GameObject[] typeItems;
	public GameObject[] getItems;
	
	public GameObject bankPanel;
	
	public ConfirmDelegate confirmDelegate;
	
	void Awake ()
	{
		self = this;
	}
	
	public void show (int num, MoneyTypeEnum type)
	{
		noMoneyDialog.SetActiveRecursively (true);
		label.text = "" + num;
		// Only the entries whose index equals the enum's integer value stay active; with value 1,
		// typeItems[1] and getItems[1] show. getItems must be at least as long as typeItems.
		for (int i = 0; i < typeItems.Length; i++) {
			if (i != (int)type) {
				typeItems [i].SetActiveRecursively (false);
				getItems [i].SetActiveRecursively (false);
			} else {
				typeItems [i].SetActiveRecursively (true);
				getItems [i].SetActiveRecursively (true);
			}
		}
	}
	
	public void ShowConfirm ()
	{
		comfirmDialog.SetActiveRecursively (true);
	}
	
	void ConfirmYes ()
	{
		confirmDelegate ();
		comfirmDialog.SetActiveRecursively (false);
	}
	
	void ConfirmNo ()
	{
		comfirmDialog.SetActiveRecursively (false);
	}
	
	void Close ()
	{
		noMoneyDialog.SetActiveRecursively (false);
	}
	
	void OpenShop ()
	{
		noMoneyDialog.SetActiveRecursively (false);
		bankPanel.SetActiveRecursively (true);
	}
	
	public void ShowBuyBox ()
	{
		buyBoxDialog.SetActiveRecursively (true);
	}
	
	void BuyBox ()
	{
		// The price is truncated to int and taken from gold, so 1000.0f removes 1000.
		PersistValues.addGold (-(int)PersistValues.item20009.Price);
		buyBoxDialog.SetActiveRecursively (false);
		boxPanel.SetActiveRecursively (true);
	}
	
	void CloseBuyBoxDialog ()
	{
		buyBoxDialog.SetActiveRecursively (false);
	}
	
	public delegate void ConfirmDelegate ();
}
