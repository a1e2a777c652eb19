/*
 * Sorts Transforms by name with string CompareTo. Any other argument type throws
 * InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectNameComparer : IComparer
{
	public int Compare (object a, object b)
 	{
     	return ((Transform) a).name.CompareTo(((Transform) b).name);
 	}
}
