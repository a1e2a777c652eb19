/*
 * Writes one MoneyItem's formatted price and amount into the pack's two labels.
 */
using UnityEngine;

public class BankValueSet : MonoBehaviour
{
	public UILabel priceLabel;
	public UILabel mountLabel;
	
	public void SetValue(MoneyItem _item)
	{
		priceLabel.text = PersistValues.PriceFormat(_item.Price);
		mountLabel.text = PersistValues.MountFormat(_item.Count);
	}
}
