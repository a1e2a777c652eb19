// Stand-in for the NGUI widgets the game uses: they hold what the screen would show.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;

	public void MakePixelPerfect()
	{
	}
}

public class UISlider : MonoBehaviour
{
	public int numberOfSteps;
	public float sliderValue;
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}

public class TweenPosition : MonoBehaviour
{
}

public class TweenScale : MonoBehaviour
{
}
