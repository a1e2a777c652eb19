using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Road pieces and dead bodies by name, copied from the templates under the pool and reused, so
/// nothing is made during a run.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool self;
	
	public GameObject[] templates;
	public int count = 2;
	
	public delegate void BridgeDelegate(bool show);
	/// <summary>
	/// Pieces that are out add themselves, so their bridges follow invincibility, boost and revive.
	/// </summary>
	public BridgeDelegate bridgeDelegate;
	
	Dictionary<string, GameObject> templateByName = new Dictionary<string, GameObject>();
	Dictionary<string, Stack<GameObject>> free = new Dictionary<string, Stack<GameObject>>();
	bool isReady;
	
	void Awake()
	{
		self = this;
		bridgeDelegate = delegate(bool show) {};
		foreach(GameObject go in templates)
		{
			templateByName[go.name] = go;
			free[go.name] = new Stack<GameObject>();
		}
	}
	
	IEnumerator Start()
	{
		// One template a frame, so the menu goes on while the pool fills.
		foreach(GameObject go in templates)
		{
			for(int i = 0; i < count; i++)
			{
				addObject(create(go.name));
			}
			yield return 1;
		}
		isReady = true;
	}
	
	public bool IsReady
	{
		get { return isReady; }
	}
	
	/// <summary>
	/// The object comes back inactive with its children active, for the caller to place and show.
	/// </summary>
	public GameObject getObject(string name)
	{
		GameObject go = free[name].Count > 0 ? free[name].Pop() : create(name);
		go.SetActiveRecursively(true);
		go.active = false;
		return go;
	}
	
	public void addObject(GameObject go)
	{
		go.SetActiveRecursively(false);
		go.transform.position = transform.position;
		free[go.name].Push(go);
	}
	
	GameObject create(string name)
	{
		GameObject go = (GameObject)Instantiate(templateByName[name]);
		go.name = name;
		go.transform.parent = transform;
		return go;
	}
}
