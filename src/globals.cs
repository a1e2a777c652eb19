/*
 * Holds a shared end callback delegate and enums for end-point, orientation and wrap modes.
 */
using UnityEngine;

public delegate void OnEndCallback();

public enum eEndPointsMode
{
	AUTO,
	AUTOCLOSED,
	EXPLICIT	
}

public enum eOrientationMode
{
    NODE,
    TANGENT,
}

public enum eWrapMode
{
    ONCE,
    LOOP
}
