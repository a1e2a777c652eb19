/// <summary>
/// One piece of road for MapManager to lay: its pool name and what it shows.
/// </summary>
public class NewRoadInfo
{
	public string Tag;
	public bool ShowCoin;
	public bool ShowSkill;
	public bool ShowTreasureBox;
}
