/*
 * Tests of the road. RoadManager's level and junction sequence is generated without running; the
 * power-up roll is checked on a laid piece. The last test checks that MapManager lays the next
 * junction at an exit and recycles the pieces behind.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoadTest : GameTest
{
	[Fact]
	public void LevelsChangeEveryTwoHundredFiftyWithTheirJunctionsThenAtRandom()
	{
		Start();
		RoadManager roads = RoadManager.self;
		roads.reset();
		List<string> junctions = new List<string>();
		List<int> sizes = new List<int>();
		while (roads.m_step < 2000)
		{
			List<NewRoadInfo> infos = new List<NewRoadInfo>();
			roads.generateNextRoad(infos);
			// The first info of each street is its junction; every other info must belong to the
			// current level's scene.
			junctions.Add(infos[0].Tag);
			sizes.Add(infos.Count);
			foreach (NewRoadInfo nri in infos.GetRange(1, infos.Count - 1))
				Assert.StartsWith("scene" + roads.m_curLevel + "_", nri.Tag);
		}
		List<string> changes = junctions.FindAll(tag => tag.Contains("level"));
		// Levels 1 to 4 come in order, and the change out of level 4 goes to scene 1 or scene 2.
		Assert.Equal(new[] { "scene2_turn_level1to2", "scene3_turn_level2to3", "scene4_turn_level3to4" }, changes.GetRange(0, 3));
		Assert.Contains(changes[3], new[] { "scene1_turn_level4to1", "scene2_turn_level4to2" });
		Assert.True(changes.Count >= 6);
		Assert.Equal("scene1_turn", junctions[0]);
		Assert.Equal(4, sizes[0]);
		// from the fifth level on, streets grow 1, 1, 2, 2, then 3 or 4 pieces
		int fifth = junctions.IndexOf(changes[3]);
		// The sizes include the junction, so 2, 2, 3, 3 are streets of 1, 1, 2 and 2 pieces.
		Assert.Equal(new[] { 2, 2, 3, 3 }, sizes.GetRange(fifth, 4));
		Assert.Contains(sizes[fifth + 4], new[] { 4, 5 });
	}

	[Fact]
	public void PowerUpsAreRolledAgainstTheUpgradeThresholds()
	{
		Start();
		Assert.Equal(98.1f, Control.CoinProbability, 1);
		Assert.Equal(196.2f, Control.MagnetProbability, 1);
		Assert.Equal(294.2f, Control.AccelerationProbability, 1);
		Assert.Equal(392.3f, Control.InvincibleProbability, 1);

		ObjectUtil util = Lay("scene1_road", 500).GetComponent<ObjectUtil>();
		int[] shown = new int[5];
		// Random.seed is set to 7 by GameTest, so the 4000 rolls repeat each time. The bounds
		// expect about 390 of each power-up and about 2430 rolls with none.
		for (int i = 0; i < 4000; i++)
		{
			util.ShowSkill(true);
			GameObject[] skills = { util.coinSkill, util.magnetSkill, util.accelerationSkill, util.invincibleSkill };
			// FindIndex gives -1 when no power-up is shown, which is counted in slot 4.
			int k = System.Array.FindIndex(skills, go => go.active);
			shown[k < 0 ? 4 : k]++;
		}
		for (int k = 0; k < 4; k++)
			Assert.InRange(shown[k], 330, 450);
		Assert.InRange(shown[4], 2300, 2560);
		util.ShowSkill(false);
		Assert.False(util.coinSkill.active || util.magnetSkill.active || util.accelerationSkill.active || util.invincibleSkill.active);

		PersistValues.item20010.Level = 5;
		Host.Tap("MainPanel", "ShowStore");
		Host.Tap("StorePanel", "mainMenu");
		// The new level of item20010 takes effect once the store is left, lifting the coin
		// threshold above 100.
		Assert.True(Control.CoinProbability > 100);
	}

	[Fact]
	public void PassingAnExitLaysTheNextJunctionThereAndRecyclesTheOneBehind()
	{
		Run();
		Host.Wait(0.5f);
		GameObject first = Engine.objects.Find(go => go.active && go.name == "scene1_turn");
		StreetUtil street = first.GetComponent<StreetUtil>();
		List<GameObject> firstRoads = Engine.objects.FindAll(go => go.active && go.GetComponent<RoadUtil>() != null && go != first);
		Assert.Equal(6, firstRoads.Count);
		List<Vector3> where = firstRoads.ConvertAll(go => go.transform.position);
		// Passing exit2 lays the second junction at the first street's end location, turned to 90
		// degrees.
		MapManager.self.TriggerEnd(Child(first, "exit2"));
		Host.Wait(0.5f);
		GameObject second = Engine.objects.Find(go => go.active && go.name.Contains("turn") && go != first);
		Assert.Equal(street.GetEndLocation(), second.transform.position);
		Assert.Equal(90f, second.transform.eulerAngles.y, 1);

		MapManager.self.TriggerEnd(Child(second, "exit1"));
		Host.Wait(0.5f);
		Assert.False(first.active);
		Assert.True(second.active);
		for (int i = 0; i < firstRoads.Count; i++)
			Assert.False(firstRoads[i].active && firstRoads[i].transform.position == where[i]);
		Assert.Equal(2, Engine.objects.FindAll(go => go.active && go.name.Contains("turn")).Count);
	}

	static GameObject Child(GameObject go, string name)
	{
		foreach (Transform t in go.transform)
			if (t.name == name)
				return t.gameObject;
		return null;
	}
}
