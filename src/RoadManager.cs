/*
 * Chooses which road pieces to spawn next for an endless run, grouping them into four scene levels
 * and appending piece descriptions to a caller's list. Every piece passes through Settings, which
 * advances the distance counter m_step by 10 and decides whether the piece shows coins, a skill
 * pickup or a treasure box. generateNextRoad uses m_step to pick the level and adds one connector
 * or turn piece; getRoad then adds the straight and trap pieces for that level. Awake sets the
 * static self reference and calls reset, which zeroes the counters and starts at level 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{
	public static RoadManager self;
	
	public string[] turn1;
	public string[] normal1;
	public string[] trap1;
	
	public string[] turn2;
	public string[] normal2;
	public string[] trap2;
	
	public string[] turn3;
	public string[] normal3;
	public string[] trap3;
	
	public string[] turn4;
	public string[] normal4;
	public string[] trap4;
	
	public string level1to2;
	public string level2to3;
	public string level3to4;
	public string level4to1;
	public string level4to2;
	public string level2to1;
	public string level1to3;
	
	/// <summary>
	/// Distance counter in units of 10 per generated piece; the level thresholds below are compared
	/// against it.
	/// </summary>
	public float m_step = 0f;
	/// <summary>
	/// Value of m_step at the last random level switch, used to space switches ran_length apart
	/// once m_step reaches level4.
	/// </summary>
	public float m_curStep = 0f;
	public int m_curLevel;
	public int m_preLevel = 0;
	
	/// <summary>
	/// Counts every generated piece to pace coin display in Settings.
	/// </summary>
	private int coinCount = 0;
	/// <summary>
	/// This and boxCount grow by 10 for each piece that is not a level turn, pacing skill pickups
	/// (above 200) and treasure boxes (above level4).
	/// </summary>
	private int skilCount = 0;
	private int boxCount = 0;
	/// <summary>
	/// Allows at most one treasure box until reset runs again.
	/// </summary>
	private bool canPutBox;
	
	private Vector3 m_position;
	private Quaternion m_rotation;
	
	/// <summary>
	/// Starts at 1 and grows on each level change; below 5, getRoad uses the short random patterns,
	/// and from 5 on it uses the streetCount cycle.
	/// </summary>
	private int levelChangeCount;
	
	/// <summary>
	/// Position in the five-step street pattern cycle used once levelChangeCount reaches 5.
	/// </summary>
	private int streetCount = 0;
	
	//========   C   O   N   S   T   A   N   T   ==========
	private const int level1 = 250;
	/// <summary>
	/// Together with level1, these move the level from 1 to 4 as m_step crosses 250, 500, 750 and
	/// 1000; at 10 per piece each level lasts about 25 pieces. level4 also serves as the
	/// treasure-box threshold in Settings.
	/// </summary>
	private const int level2 = 500;
	private const int level3 = 750;
	private const int level4 = 1000;
	private const int ran_length = 250;
	//========   C   O   N   S   T   A   N   T   ==========
	
	// Use this for initialization
	void Awake()
	{
		self = this;
		reset();
	}
	
	public void reset()
	{
		coinCount = 0;
		skilCount = 0;
		boxCount = 0;
		canPutBox = true;
		m_step = 0f;
		m_curStep = 0f;
		m_curLevel = 1;
		levelChangeCount = 1;
	}
	
	public void generateNextRoad(List<NewRoadInfo> _infos)
	{
		// Keeping the old level lets the switch below pick a connector piece when the level
		// changes.
		m_preLevel = m_curLevel;
		if(m_step < level1)
		{
			m_curLevel = 1;
		}
		else if(m_step < level2)
		{
			m_curLevel = 2;
		}
		else if(m_step < level3)
		{
			m_curLevel = 3;
		}
		else if(m_step < level4)
		{
			m_curLevel = 4;
		}
		else if( m_step - m_curStep >= ran_length)
		{
			m_curStep = m_step;
			switch(m_curLevel)
			{
			case 1:
				if(Random.Range(0, 100) < 50)
				{
					m_curLevel = 2;
				}
				else
				{
					m_curLevel = 3;
				}
				break;
			case 2:
				if(Random.Range(0, 100) < 50)
				{
					m_curLevel = 1;
				}
				else
				{
					m_curLevel = 3;
				}
				break;
			case 3:
				m_curLevel = 4;
				break;
			case 4:
				if(Random.Range(0, 100) < 50)
				{
					m_curLevel = 1;
				}
				else
				{
					m_curLevel = 2;
				}
				break;
			}
		}
		
		// Each change raises levelChangeCount and asks buttoncontrol to update its scene
		// multiplier; when the count reaches 4, streetCount restarts from 0.
		if(m_preLevel != m_curLevel)
		{
			levelChangeCount ++;
			
			buttoncontrol.self.SetSceneMultiplier();
			
			if(levelChangeCount == 4)
			{
				streetCount = 0;
			}
		}
		
		// Every reachable pair of different old and new levels has its own connector; an unchanged
		// level gets a random turn piece of that level.
		switch(m_curLevel)
		{
		case 1:
			switch(m_preLevel)
			{
			case 2:
				_infos.Add(get2to1());
				break;
			case 4:
				_infos.Add(get4to1());
				break;
			default:
				_infos.Add(getTurn1());
				break;
			}
			break;
		case 2:
			switch(m_preLevel)
			{
			case 1:
				_infos.Add(get1to2());
				break;
			case 4:
				_infos.Add(get4to2());
				break;
			default:
				_infos.Add(getTurn2());
				break;
			}
			break;
		case 3:
			switch(m_preLevel)
			{
			case 2:
				_infos.Add(get2to3());
				break;
			case 1:
				_infos.Add(get1to3());
				break;
			default:
				_infos.Add(getTurn3());
				break;
			}
			break;
		case 4:
			switch(m_preLevel)
			{
			case 3:
				_infos.Add(get3to4());
				break;
			default:
				_infos.Add(getTurn4());
				break;
			}
			break;
		}
		
		getRoad(_infos);
	}
	
	public void getRoad(List<NewRoadInfo> _infos)
	{
		switch(m_curLevel)
		{
		case 1:
			// Within the first four levels, 30% of calls add normal, normal, trap and the rest add
			// normal, trap, normal.
			if(levelChangeCount < 5)
			{
				if(Random.Range(0, 100) < 30)
				{
					_infos.Add(getNormal1());
					_infos.Add(getNormal1());
					_infos.Add(getTrap1());
				}
				else
				{
					_infos.Add(getNormal1());
					_infos.Add(getTrap1());
					_infos.Add(getNormal1());
				}
			}
			else
			{
				// Cycle by streetCount % 5: 0 and 1 add one normal piece, 2 and 3 add normal plus
				// trap, and 4 adds normal-trap-normal (30%) or normal-trap-normal-trap (70%).
				// Example: streetCount 7 gives 2, so normal plus trap.
				if(streetCount % 5 < 2)
				{
					_infos.Add(getNormal1());
				}
				else if(streetCount % 5 < 4)
				{
					_infos.Add(getNormal1());
					_infos.Add(getTrap1());
				}
				else
				{
					if(Random.Range(0, 100) < 30)
					{
						_infos.Add(getNormal1());
						_infos.Add(getTrap1());
						_infos.Add(getNormal1());
					}
					else
					{
						_infos.Add(getNormal1());
						_infos.Add(getTrap1());
						_infos.Add(getNormal1());
						_infos.Add(getTrap1());
					}
				}
				// Advances once per call, not once per piece, and only in cycle mode.
				streetCount ++;
			}
			break;
		// Levels 2 to 4 repeat the level 1 logic with their own piece arrays.
		case 2:
			if(levelChangeCount < 5)
			{
				if(Random.Range(0, 100) < 30)
				{
					_infos.Add(getNormal2());
					_infos.Add(getNormal2());
					_infos.Add(getTrap2());
				}
				else
				{
					_infos.Add(getNormal2());
					_infos.Add(getTrap2());
					_infos.Add(getNormal2());
				}
			}
			else
			{
				if(streetCount % 5 < 2)
				{
					_infos.Add(getNormal2());
				}
				else if(streetCount % 5 < 4)
				{
					_infos.Add(getNormal2());
					_infos.Add(getTrap2());
				}
				else
				{
					if(Random.Range(0, 100) < 30)
					{
						_infos.Add(getNormal2());
						_infos.Add(getTrap2());
						_infos.Add(getNormal2());
					}
					else
					{
						_infos.Add(getNormal2());
						_infos.Add(getTrap2());
						_infos.Add(getNormal2());
						_infos.Add(getTrap2());
					}
				}
				streetCount ++;
			}
			break;
		case 3:
			if(levelChangeCount < 5)
			{
				if(Random.Range(0, 100) < 30)
				{
					_infos.Add(getNormal3());
					_infos.Add(getNormal3());
					_infos.Add(getTrap3());
				}
				else
				{
					_infos.Add(getNormal3());
					_infos.Add(getTrap3());
					_infos.Add(getNormal3());
				}
			}
			else
			{
				if(streetCount % 5 < 2)
				{
					_infos.Add(getNormal3());
				}
				else if(streetCount % 5 < 4)
				{
					_infos.Add(getNormal3());
					_infos.Add(getTrap3());
				}
				else
				{
					if(Random.Range(0, 100) < 30)
					{
						_infos.Add(getNormal3());
						_infos.Add(getTrap3());
						_infos.Add(getNormal3());
					}
					else
					{
						_infos.Add(getNormal3());
						_infos.Add(getTrap3());
						_infos.Add(getNormal3());
						_infos.Add(getTrap3());
					}
				}
				streetCount ++;
			}
			break;
		case 4:
			if(levelChangeCount < 5)
			{
				if(Random.Range(0, 100) < 30)
				{
					_infos.Add(getNormal4());
					_infos.Add(getNormal4());
					_infos.Add(getTrap4());
				}
				else
				{
					_infos.Add(getNormal4());
					_infos.Add(getTrap4());
					_infos.Add(getNormal4());
				}
			}
			else
			{
				if(streetCount % 5 < 2)
				{
					_infos.Add(getNormal4());
				}
				else if(streetCount % 5 < 4)
				{
					_infos.Add(getNormal4());
					_infos.Add(getTrap4());
				}
				else
				{
					if(Random.Range(0, 100) < 30)
					{
						_infos.Add(getNormal4());
						_infos.Add(getTrap4());
						_infos.Add(getNormal4());
					}
					else
					{
						_infos.Add(getNormal4());
						_infos.Add(getTrap4());
						_infos.Add(getNormal4());
						_infos.Add(getTrap4());
					}
				}
				streetCount ++;
			}
			break;
		}
	}
	
	/// <summary>
	/// Each turn, normal and trap getter picks a random tag from its array (the integer
	/// Random.Range excludes the upper bound) and runs Settings on it; an empty array makes the
	/// index lookup throw.
	/// </summary>
	NewRoadInfo getTurn1()
	{
		int _index = UnityEngine.Random.Range(0, turn1.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = turn1[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getNormal1()
	{
		int _index = UnityEngine.Random.Range(0, normal1.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = normal1[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTrap1()
	{
		int _index = UnityEngine.Random.Range(0, trap1.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = trap1[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTurn2()
	{
		int _index = UnityEngine.Random.Range(0, turn2.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = turn2[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getNormal2()
	{
		int _index = UnityEngine.Random.Range(0, normal2.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = normal2[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTrap2()
	{
		int _index = UnityEngine.Random.Range(0, trap2.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = trap2[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTurn3()
	{
		int _index = UnityEngine.Random.Range(0, turn3.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = turn3[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getNormal3()
	{
		int _index = UnityEngine.Random.Range(0, normal3.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = normal3[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTrap3()
	{
		int _index = UnityEngine.Random.Range(0, trap3.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = trap3[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTurn4()
	{
		int _index = UnityEngine.Random.Range(0, turn4.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = turn4[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getNormal4()
	{
		int _index = UnityEngine.Random.Range(0, normal4.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = normal4[_index];
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo getTrap4()
	{
		int _index = UnityEngine.Random.Range(0, trap4.Length);
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = trap4[_index];
		Settings(_info);
		return _info;
	}
	
	/// <summary>
	/// Each connector getter uses the single fixed tag for its level pair.
	/// </summary>
	NewRoadInfo get1to2()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level1to2;
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo get2to3()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level2to3;
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo get2to1()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level2to1;
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo get1to3()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level1to3;
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo get3to4()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level3to4;
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo get4to1()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level4to1;
		Settings(_info);
		return _info;
	}
	
	NewRoadInfo get4to2()
	{
		NewRoadInfo _info = new NewRoadInfo();
		_info.Tag = level4to2;
		Settings(_info);
		return _info;
	}
	
	void Settings(NewRoadInfo nri)
	{
		// Pieces whose count modulo 8 is 6 or 7 show coins, so two pieces in every eight have
		// coins. Example: coinCount 14 gives 6, so the 15th piece has coins.
		if(coinCount % 8 > 5)
		{
			nri.ShowCoin = true;
		}
		coinCount ++;
		
		// Runs for every piece, including turns and connectors, so all of them count toward the
		// level thresholds.
		m_step += 10f;
		
		// Tags containing both "turn" and "level" stop here: they never get skills or boxes and do
		// not advance skilCount or boxCount.
		if(nri.Tag.Contains("turn") && nri.Tag.Contains("level"))
		{
			return;
		}
		
		// Checked before the +10 below, so starting from 0 the first skill lands on the 22nd
		// counted piece (skilCount 210), then on every 21st counted piece after that.
		if(skilCount > 200)
		{
			nri.ShowSkill = true;
			skilCount = 0;
		}
		// boxCount must exceed 1000, which first happens on the 102nd counted piece. The 50% roll
		// either places a box, replacing any skill on this piece, or fails; boxCount restarts at 0
		// in both cases.
		if(canPutBox && boxCount > level4)
		{
			if(Random.Range(0, 100) < 50)
			{
				canPutBox = false;
				
				nri.ShowTreasureBox = true;
				nri.ShowSkill = false;
			}
			boxCount = 0;
		}
		
		skilCount += 10;
		boxCount += 10;
	}
}
