/*
 * Moves this object along a Catmull-Rom curve. Play gathers SplineRoot's children, sorts them with
 * GameObjectNameComparer and works out the first segment and the segment count from EndPointsMode.
 * Each Update then turns elapsed time into a segment index and a fraction within it, and places
 * and turns the object. Node clamps or wraps indices so the end segments have outer neighbours.
 * Update does nothing until Play has been called.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Flies its object through the nodes under SplineRoot, in name order, on a Catmull-Rom curve.
/// </summary>
public class SplineController : MonoBehaviour
{
	public GameObject SplineRoot;
	public float Duration = 3f;
	public eOrientationMode OrientationMode = eOrientationMode.NODE;
	public eWrapMode WrapMode = eWrapMode.ONCE;
	// AUTO: the ends are their own neighbours; AUTOCLOSED: back to the first node; EXPLICIT: the
	// first and last node only shape the curve.
	public eEndPointsMode EndPointsMode = eEndPointsMode.AUTO;
	public OnEndCallback OnEnd;
	
	Transform[] nodes;
	int first;
	int segments;
	float progress;
	bool playing;
	
	public void Play()
	{
		ArrayList list = new ArrayList();
		foreach(Transform node in SplineRoot.transform)
		{
			list.Add(node);
		}
		list.Sort(new GameObjectNameComparer());
		nodes = (Transform[])list.ToArray(typeof(Transform));
		
		first = EndPointsMode == eEndPointsMode.EXPLICIT ? 1 : 0;
		// With 5 nodes: AUTO gives 4 segments from node 0, EXPLICIT gives 2 from node 1, and
		// AUTOCLOSED gives 5, the last running from node 4 back to node 0; zero or fewer segments
		// leaves playing false.
		segments = EndPointsMode == eEndPointsMode.AUTOCLOSED ? nodes.Length : nodes.Length - 1 - 2 * first;
		progress = 0;
		playing = segments > 0;
	}
	
	void Update()
	{
		if(!playing)
			return;
		
		progress += Time.deltaTime / Duration;
		if(progress >= 1)
		{
			if(WrapMode == eWrapMode.LOOP)
			{
				progress -= 1;
			}
			else
			{
				progress = 1;
				playing = false;
			}
		}
		
		// With 4 segments and progress 0.6, s is 2.4, so i is 2 and u is 0.4; at progress 1 the
		// clamp keeps i at 3 with u at 1, the end of the last segment.
		float s = progress * segments;
		int i = (int)s;
		if(i >= segments)
			i = segments - 1;
		float u = s - i;
		i += first;
		
		Vector3 p0 = Node(i - 1).position;
		Vector3 p1 = Node(i).position;
		Vector3 p2 = Node(i + 1).position;
		Vector3 p3 = Node(i + 2).position;
		// At u 0 this gives p1 and at u 1 it gives p2, so the segments join at the nodes.
		Vector3 pos = 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * u * u + (3 * p1 - p0 - 3 * p2 + p3) * u * u * u);
		
		if(OrientationMode == eOrientationMode.TANGENT)
			transform.rotation = Quaternion.LookRotation(pos - transform.position);
		else
			transform.rotation = Quaternion.Slerp(Node(i).rotation, Node(i + 1).rotation, u);
		transform.position = pos;
		
		// Reached only on the frame a non-looping play finishes, after the final placement.
		if(!playing && OnEnd != null)
			OnEnd();
	}
	
	Transform Node(int i)
	{
		int n = nodes.Length;
		if(EndPointsMode == eEndPointsMode.AUTOCLOSED)
			return nodes[(i % n + n) % n];
		return nodes[Mathf.Clamp(i, 0, n - 1)];
	}
}
