/*
 * Fills one upgrade row from its caller's values: the price label, the currency sprite, the level
 * slider and the description. At level 5 the row switches to a finished state with no price and a
 * disabled "complete" button.
 */
using UnityEngine;

public class UpgradeItemSet : MonoBehaviour {
	
	public UILabel priceLabel;
	
	public UISprite moneySprite;
	
	public UISlider levelSlider;
	
	public UIImageButton buyButton;
	
	public UILabel desLabel;
	
	/// <summary>
	/// Slider positions for levels 0 to 5; any other level indexes outside this array.
	/// </summary>
	float[] sliderStep = new float[]{0, 0.202f, 0.38f, 0.567f, 0.755f, 1};
	
	string[] moneySpriteNames = new string[]{"gold", "diamond"};
	
	public void UpdateValue(int _price, MoneyTypeEnum _type, int _level, string _des)
	{
		if(_level != 5)
		{
			priceLabel.text = PersistValues.MountFormat(_price);
			// The sprite name comes from the enum's integer value, so only values 0 and 1 have an
			// entry.
			moneySprite.spriteName = moneySpriteNames[(int)_type];
			levelSlider.sliderValue = sliderStep[_level];
		}
		else
		{
			priceLabel.text = string.Empty;
			moneySprite.gameObject.active = false;
			levelSlider.sliderValue = sliderStep[_level];
			buyButton.target.spriteName = "complete";
			buyButton.collider.enabled = false;
		}
		
		desLabel.text = _des;
	}
}
