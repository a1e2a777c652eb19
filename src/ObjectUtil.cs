using UnityEngine;

/// <summary>
/// What a road piece shows: its coins, one power-up rolled from the upgrade levels, a treasure box,
/// and a bridge over its gap while the runner is protected.
/// </summary>
public class ObjectUtil : MonoBehaviour
{
	public GameObject[] coins;
	public GameObject coinSkill;
	public GameObject magnetSkill;
	public GameObject accelerationSkill;
	public GameObject invincibleSkill;
	public GameObject treasureBox;
	public GameObject bridge;
	public Collider fall;
	public float magnetDistance = 6f;
	
	public void ShowCoins(bool flag)
	{
		foreach(GameObject coin in coins)
		{
			coin.SetActiveRecursively(flag);
		}
	}
	
	public void ShowSkill(bool flag)
	{
		coinSkill.SetActiveRecursively(false);
		magnetSkill.SetActiveRecursively(false);
		accelerationSkill.SetActiveRecursively(false);
		invincibleSkill.SetActiveRecursively(false);
		if(!flag)
			return;
		
		// A roll per mille against the cumulative thresholds; above the last one nothing shows.
		int roll = Random.Range(0, 1000);
		if(roll < buttoncontrol.self.CoinProbability)
			coinSkill.SetActiveRecursively(true);
		else if(roll < buttoncontrol.self.MagnetProbability)
			magnetSkill.SetActiveRecursively(true);
		else if(roll < buttoncontrol.self.AccelerationProbability)
			accelerationSkill.SetActiveRecursively(true);
		else if(roll < buttoncontrol.self.InvincibleProbability)
			invincibleSkill.SetActiveRecursively(true);
	}
	
	public void ShowTreasureBox(bool flag)
	{
		treasureBox.SetActiveRecursively(flag);
	}
	
	void OnEnable()
	{
		ObjectPool.self.bridgeDelegate += ShowBridge;
		ShowBridge(buttoncontrol.self.showBridge);
	}
	
	void OnDisable()
	{
		ObjectPool.self.bridgeDelegate -= ShowBridge;
	}
	
	void ShowBridge(bool flag)
	{
		if(bridge == null)
			return;
		bridge.SetActiveRecursively(flag);
		// The bridge spans the gap, so the fall below it can't be reached.
		fall.enabled = !flag;
	}
	
	void Update()
	{
		if(!player.magnet)
			return;
		// While the magnet is on, coins near the runner fly to him.
		Vector3 runner = player.self.transform.position + Vector3.up;
		foreach(GameObject coin in coins)
		{
			if(coin.active && Vector3.Distance(coin.transform.position, runner) < magnetDistance)
			{
				coin.transform.position = Vector3.Lerp(coin.transform.position, runner, Time.deltaTime * 10);
			}
		}
	}
}
