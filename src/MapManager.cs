using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lays the road ahead of the runner one junction at a time, as RoadManager plans it, and sends
/// what is left behind back to the pool.
/// </summary>
public class MapManager : MonoBehaviour
{
	public static MapManager self;
	
	public Transform startPoint;
	
	StreetUtil curStreet;
	StreetUtil preStreet;
	
	void Awake()
	{
		self = this;
	}
	
	public int CurLevel
	{
		get { return RoadManager.self.m_curLevel; }
	}
	
	public void StartInitRoads()
	{
		RoadManager.self.reset();
		Recycle(preStreet);
		Recycle(curStreet);
		preStreet = null;
		curStreet = LayStreet(startPoint.position, startPoint.rotation);
	}
	
	/// <summary>
	/// The runner passed a junction's exit; the exit's name ends with its side, 1 or 2.
	/// </summary>
	public void TriggerEnd(GameObject endObject)
	{
		StreetUtil street = endObject.transform.parent.GetComponent<StreetUtil>();
		if(street.IsTriggered())
			return;
		
		street.TriggerRoad(endObject.name.EndsWith("2") ? 2 : 1);
		Recycle(preStreet);
		preStreet = street;
		curStreet = LayStreet(street.GetEndLocation(), street.GetEndRotation());
	}
	
	StreetUtil LayStreet(Vector3 _loc, Quaternion _rot)
	{
		List<NewRoadInfo> _infos = new List<NewRoadInfo>();
		RoadManager.self.generateNextRoad(_infos);
		
		// The first piece is the junction; the roads after it go out of its exits.
		NewRoadInfo nri = _infos[0];
		_infos.RemoveAt(0);
		GameObject go = ObjectPool.self.getObject(nri.Tag);
		RoadUtil road = go.GetComponent<RoadUtil>();
		go.transform.rotation = _rot;
		go.transform.position = road.translateToParentPosition(_loc);
		go.active = true;
		road.ShowCoin(nri.ShowCoin);
		road.ShowSkill(nri.ShowSkill);
		road.ShowTreasureBox(nri.ShowTreasureBox);
		
		StreetUtil street = go.GetComponent<StreetUtil>();
		StartCoroutine(street.createNextRoad(_infos));
		return street;
	}
	
	void Recycle(StreetUtil street)
	{
		if(street != null)
			StartCoroutine(ExecuteRecycle(street));
	}
	
	IEnumerator ExecuteRecycle(StreetUtil street)
	{
		// The junction goes back last, so it isn't handed out again while its roads are in use.
		yield return StartCoroutine(street.recycleRoads());
		ObjectPool.self.addObject(street.gameObject);
	}
}
