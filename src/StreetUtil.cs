/*
 * Lays out a street's road pieces from a list of NewRoadInfo, one piece per frame. It places one
 * copy starting at side1 and, when side2 is set, a second copy starting at side2. Each piece is
 * taken from ObjectPool by tag and placed so its start anchor meets the previous piece's end
 * anchor. TriggerRoad then selects which copy is current, the end getters read that copy's last
 * piece, and recycleRoads returns both copies to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StreetUtil : MonoBehaviour
{
	public RoadUtil myRoadUtil;
	
	public Transform side1;
	public Transform side2;
	public GameObject level2Pivot;
	
	RoadUtil curRoadUtil;
	List<GameObject> roads1;
	List<GameObject> roads2;
	List<GameObject> curRoads;
	
	ObjectPool pool;
	
	void Start()
	{
		pool = ObjectPool.self;
		roads1 = new List<GameObject>();
		roads2 = new List<GameObject>();
	}
	
	public Vector3 GetEndLocation()
	{
		// Needs TriggerRoad to have run and the chosen copy to hold at least one piece; a null or
		// empty list throws.
		int _index = curRoads.Count - 1;
		return curRoads[_index].GetComponent<RoadUtil>().getNextPosition();
	}

	public Quaternion GetEndRotation()
	{
		int _index = curRoads.Count - 1;
		return curRoads[_index].GetComponent<RoadUtil>().getNextRotation();
	}
	
	public IEnumerator createNextRoad(List<NewRoadInfo> _infos)
	{
		yield return 1;
		Vector3 _loc = side1.position;
		Quaternion _rot = side1.rotation;
		GameObject go;
		
		// The tag checked first is this street object's own tag; a turn_level street leading into
		// a scene2 piece starts its first copy at level2Pivot.
		if(tag.Contains("turn_level") && _infos[0].Tag.StartsWith("scene2"))
		{
			_loc = level2Pivot.transform.position;
			_rot = level2Pivot.transform.rotation;
		}
		
		foreach(NewRoadInfo nri in _infos)
		{
			go = pool.getObject(nri.Tag);
			curRoadUtil = go.GetComponent<RoadUtil>();
			// Rotation is set before position because translateToParentPosition measures the start
			// anchor's offset in the piece's current orientation.
			go.transform.rotation = _rot;
			go.transform.position = curRoadUtil.translateToParentPosition(_loc);
			
			_loc = curRoadUtil.getNextPosition();
			_rot = curRoadUtil.getNextRotation();
			
			go.active = true;
			curRoadUtil.ShowCoin(nri.ShowCoin);
			curRoadUtil.ShowSkill(nri.ShowSkill);
			curRoadUtil.ShowTreasureBox(nri.ShowTreasureBox);
			
			roads1.Add(go);
			yield return 1;
		}
		
		if(side2 != null)
		{
			_loc = side2.position;
			_rot = side2.rotation;
			
			foreach(NewRoadInfo nri in _infos)
			{
				go = pool.getObject(nri.Tag);
				curRoadUtil = go.GetComponent<RoadUtil>();
				go.transform.rotation = _rot;
				go.transform.position = curRoadUtil.translateToParentPosition(_loc);
				
				_loc = curRoadUtil.getNextPosition();
				_rot = curRoadUtil.getNextRotation();

				go.active = true;
				curRoadUtil.ShowCoin(nri.ShowCoin);
				curRoadUtil.ShowSkill(nri.ShowSkill);
				curRoadUtil.ShowTreasureBox(nri.ShowTreasureBox);
				
				roads2.Add(go);
				yield return 1;
			}
		}
	}
	
	public void TriggerRoad(int _index)
	{
		if(_index == 1)
		{
			curRoads = roads1;
		}
		else
		{
			curRoads = roads2;
		}
	}
	
	public bool IsTriggered()
	{
		return (curRoads != null) ;
	}
	
	/// <summary>
	/// Clearing curRoads first makes IsTriggered false at once, while the pieces return to the pool
	/// one per frame.
	/// </summary>
	public IEnumerator recycleRoads()
	{
		curRoads = null;
		foreach(GameObject go in roads1)
		{
			ObjectPool.self.addObject(go);
			yield return 1;
		}
		roads1.Clear();
		
		foreach(GameObject go in roads2)
		{
			ObjectPool.self.addObject(go);
			yield return 1;
		}
		roads2.Clear();
		
		yield return 0;
	}
}
