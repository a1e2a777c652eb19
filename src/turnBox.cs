/*
 * Holds the left and right position transforms and returns them unchanged through two getters.
 */
using UnityEngine;

public class turnBox : MonoBehaviour
{
	public Transform leftPositionTransform;
	public Transform rightPositionTransform;
	
	public Transform GetLeftPosition()
	{
		return leftPositionTransform;
	}
	
	public Transform GetRightPosition()
	{
		return rightPositionTransform;
	}
}
