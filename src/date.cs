using UnityEngine;

/// <summary>
/// Held by buttoncontrol.mydate; nothing reads it yet.
/// </summary>
public class date : MonoBehaviour
{
}
