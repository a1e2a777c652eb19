/*
 * Runs the upgrade store for seven persistent level items: four normal items priced from the
 * levelCost tables and three duration items priced from the delayCost tables. Each public upgrade
 * method hands its item and display set to upgrade or upgradeDelay. Those check the level cap and
 * the balance, charge gold or diamonds, raise the level and update missions. After a purchase, and
 * for every item each time the store is enabled, the matching UpgradeItemSet is refreshed with the
 * price for the item's current level.
 */
using UnityEngine;

public class UpgradeStore : MonoBehaviour {

	public UpgradeItemSet set20010;		//coin
	public UpgradeItemSet set20011;		//magnet
	public UpgradeItemSet set20012;		//invincible
	public UpgradeItemSet set20013;		//acceleration
	
	public UpgradeItemSet set20033;		//magnetDelay
	public UpgradeItemSet set20034;		//invincibleDelay
	public UpgradeItemSet set20035;		//accelerationDelay
	
	/// <summary>
	/// Played once on every successful level-up, never on a refused purchase.
	/// </summary>
	public AudioSource levelupSource;

	//increase the correspond levelitem level
	public void upgrade20010() {
		upgrade(PersistValues.item20010,set20010);
	}
	
	public void upgrade20011() {
		upgrade(PersistValues.item20011,set20011);
	}
	
	public void upgrade20012() {
		upgrade(PersistValues.item20012,set20012);
	}
	
	public void upgrade20013() {
		upgrade(PersistValues.item20013,set20013);
	}
	
	public void upgrade20033() {
		upgradeDelay(PersistValues.item20033,set20033);
	}
	
	public void upgrade20034() {
		upgradeDelay(PersistValues.item20034,set20034);
	}
	
	public void upgrade20035() {
		upgradeDelay(PersistValues.item20035,set20035);
	}

	//boost the specific item level
	protected void upgrade(LevelItem item, UpgradeItemSet _set) {
		// Levels run from 0 to 5; at 5 the method returns before touching money, the display or
		// statistics.
		int curLevel = item.Level;
		if (curLevel >= 5) return;
		
		// Price and currency are looked up by the current level, so the cost of going from level 2
		// to 3 is levelCost[2].
		int costNum = LevelItem.levelCost[curLevel];
		MoneyTypeEnum costType = LevelItem.levelCostType[curLevel];
		
		if (costType == MoneyTypeEnum.gold) {
			int curGold = PersistValues.getGold();
			if (curGold < costNum) {
				// The dialog gets the shortfall: with a cost of 500 and 320 gold it is told 180.
				// No money is taken and the level stays.
				NoMoneyDialog.self.show(costNum-curGold, costType);
				return ;
			}
			
			PersistValues.addGold(-costNum);
			
			curLevel++;
			levelupSource.Play();
			item.Level = curLevel;
			
			//mission10027 Upgrade item to any level
			PersistValues.mission10027.Complete = 1;
			
			// mission10029 counts how many items reached level 5 and completes once that count
			// equals its Progress target.
			if (curLevel == 5) {
				//mission10028 Upgrade item to level 5
				PersistValues.mission10028.Complete = 1;
				PersistValues.mission10029.CurrentProgress++;
				if (PersistValues.mission10029.CurrentProgress == PersistValues.mission10029.Progress) {
					PersistValues.mission10029.Complete = 1;
				}
			}
		} else if (costType == MoneyTypeEnum.diamond) {
			// Diamond-priced levels follow the same steps as gold ones, reading and charging the
			// diamond balance instead.
			int curDiamond = PersistValues.getDiamond();
			if (curDiamond < costNum) {
				NoMoneyDialog.self.show(costNum-curDiamond, costType);
				return ;
			}
			
			PersistValues.addDiamond(-costNum);
			
			curLevel++;
			levelupSource.Play();
			item.Level = curLevel;
			
			//mission10027 Upgrade item to any level
			PersistValues.mission10027.Complete = 1;
			
			if (curLevel == 5) {
				//mission10028 Upgrade item to level 5
				PersistValues.mission10028.Complete = 1;
				PersistValues.mission10029.CurrentProgress++;
				if (PersistValues.mission10029.CurrentProgress == PersistValues.mission10029.Progress) {
					PersistValues.mission10029.Complete = 1;
				}
			}
		}
		
		// Refreshes the display with the price of the next step, indexed by the new level, plus
		// the level and item description.
		_set.UpdateValue(LevelItem.levelCost[curLevel], LevelItem.levelCostType[curLevel],curLevel,item.Description);
		Statistics.SkillLevel(item.Id,item.Level);
	}

	/// <summary>
	/// Same flow as upgrade, but prices come from delayCost and delayPriceType; the same three
	/// missions are updated.
	/// </summary>
	protected void upgradeDelay(LevelItem item, UpgradeItemSet _set) {
		int curLevel = item.Level;
		if (curLevel >= 5) return;
		
		int costNum = LevelItem.delayCost[curLevel];
		MoneyTypeEnum costType = LevelItem.delayPriceType[curLevel];
		
		if (costType == MoneyTypeEnum.gold) {
			int curGold = PersistValues.getGold();
			if (curGold < costNum) {
				NoMoneyDialog.self.show(costNum-curGold, costType);
				return ;
			}
			
			PersistValues.addGold(-costNum);
			
			curLevel++;
			levelupSource.Play();
			item.Level = curLevel;
			
			//mission10027 Upgrade item to any level
			PersistValues.mission10027.Complete = 1;
			
			if (curLevel == 5) {
				//mission10028 Upgrade item to level 5
				PersistValues.mission10028.Complete = 1;
				PersistValues.mission10029.CurrentProgress++;
				if (PersistValues.mission10029.CurrentProgress == PersistValues.mission10029.Progress) {
					PersistValues.mission10029.Complete = 1;
				}
			}
		} else if (costType == MoneyTypeEnum.diamond) {
			int curDiamond = PersistValues.getDiamond();
			if (curDiamond < costNum) {
				NoMoneyDialog.self.show(costNum-curDiamond, costType);
				return ;
			}
			
			PersistValues.addDiamond(-costNum);
			
			curLevel++;
			levelupSource.Play();
			item.Level = curLevel;
			
			//mission10027 Upgrade item to any level
			PersistValues.mission10027.Complete = 1;
			
			if (curLevel == 5) {
				//mission10028 Upgrade item to level 5
				PersistValues.mission10028.Complete = 1;
				PersistValues.mission10029.CurrentProgress++;
				if (PersistValues.mission10029.CurrentProgress == PersistValues.mission10029.Progress) {
					PersistValues.mission10029.Complete = 1;
				}
			}
		}

		_set.UpdateValue(LevelItem.delayCost[curLevel], LevelItem.delayPriceType[curLevel],curLevel,item.Description);
		Statistics.SkillLevel(item.Id,item.Level);
	}

	//update the content of the store
	void OnEnable() {
		// Runs every time the store object becomes active, so the shown prices and levels match
		// the persisted levels at that moment.
		UpdateContent(PersistValues.item20010,set20010);
		UpdateContent(PersistValues.item20011,set20011);
		UpdateContent(PersistValues.item20012,set20012);
		UpdateContent(PersistValues.item20013,set20013);
		
		UpdateContent(PersistValues.item20033,set20033);
		UpdateContent(PersistValues.item20034,set20034);
		UpdateContent(PersistValues.item20035,set20035);
	}
	
	//used to update the content of the store
	protected void UpdateContent(LevelItem _item, UpgradeItemSet _set) {
		int curLevel = _item.Level;
		// Picks the price table by LevelType; items not marked normal use the delay tables.
		if (_item.LevelType == LevelTypeEnum.normal) {
			_set.UpdateValue(LevelItem.levelCost[curLevel],LevelItem.levelCostType[curLevel],curLevel,_item.Description);
		} else {
			_set.UpdateValue(LevelItem.delayCost[curLevel], LevelItem.delayPriceType[curLevel],curLevel,_item.Description);
		}
	}
}
