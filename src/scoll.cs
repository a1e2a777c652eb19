/*
 * Turns one mouse or touch drag into at most one player.self.SetAnimationID call per press: up 50
 * px jumps, down 50 px slides, 25 px left or right moves that way. Vertical checks come first, so
 * diagonal drags favour jump and slide.
 */
using UnityEngine;

public class scoll : MonoBehaviour
{
	public static scoll self;
	private player myplayerScript;
	private Vector2 mouse = Vector2.zero;
	private Vector3 mouseUp = Vector3.up;
	private float tapTimeWindow = 0.0f;
	private float tapTimeDelta = 0.3f;
	int lastFingerId = -1;

	void Awake()
	{
		self = this;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && mouse == Vector2.zero)
		{
			mouse = Input.mousePosition;
		}

		if(Input.GetMouseButton(0))
		{
			Vector3 mouseNow = Input.mousePosition;

			// Vector2.zero marks that no drag is pending; it is cleared after a gesture fires and
			// on release.
			if(mouse == Vector2.zero)
				return;

			if (mouseNow.y - mouse.y >= 50)
			{
				player.self.SetAnimationID(0);
				mouse = Vector2.zero;
			}
			else if (mouse.y - mouseNow.y >= 50)
			{
				player.self.SetAnimationID(3);
				mouse = Vector2.zero;
			}
			else if (mouse.x - mouseNow.x >= 25)
			{
				player.self.SetAnimationID(1);
				mouse = Vector2.zero;
			}
			else if (mouseNow.x - mouse.x >= 25)
			{
				player.self.SetAnimationID(2);
				mouse = Vector2.zero;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			mouse = Vector2.zero;
		}



	}
}
