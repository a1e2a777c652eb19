/*
 * Holds coin, distance and score labels; its OnEnable leaves them unchanged.
 */
using UnityEngine;

public class ResultStat : MonoBehaviour
{
	public UILabel coinLabel;
	public UILabel distanceLabel;
	public UILabel scoreLabel;
	
	void OnEnable ()
	{
	}
	
}
