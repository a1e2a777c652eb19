/*
 * Marks one road piece by its start and end anchors so pieces can be chained end to start, and
 * passes coin, skill and box visibility on to the piece's ObjectUtil.
 */
using UnityEngine;

public class RoadUtil : MonoBehaviour
{
	public delegate void RecycleObjects();
	public RecycleObjects m_recycleObjectDelegate;

	public Transform m_start;
	public Transform m_end;
	
	ObjectUtil objUtil;
	
	void Awake()
	{
		objUtil = GetComponent<ObjectUtil>();
	}
	
	void Start()
	{
		m_recycleObjectDelegate += recycle;
	}
	
	public Vector3 translateToParentPosition(Vector3 v)
	{
		// Returns the root position that puts m_start at v. Example: root (0,0,0), m_start
		// (0,0,-5) and v (10,0,0) give (10,0,5).
		return v - m_start.position + transform.position;
	}
	
	public Vector3 getNextPosition()
	{
		return m_end.position;
	}
	
	public Quaternion getNextRotation()
	{
		return m_end.rotation;
	}
	
	//show object for road
	public void ShowCoin(bool flag)
	{
		objUtil.ShowCoins(flag);
	}
	
	public void ShowSkill(bool flag)
	{
		objUtil.ShowSkill(flag);
	}
	
	public void ShowTreasureBox(bool flag)
	{
		objUtil.ShowTreasureBox(flag);
	}
	
	void recycle()
	{
	}
}
