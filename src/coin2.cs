/*
 * Sets each coin's round animation to a random speed from 0.4 to 0.8 on Awake.
 */
using UnityEngine;
public class coin2 : MonoBehaviour {
    void Awake()
    {
        animation["round"].speed = Random.Range(0.4f, 0.8f);
    }
}
