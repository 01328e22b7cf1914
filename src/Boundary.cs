/*
 * Defines a serializable min/max rectangle as two Vector2 corners, both zero until set in the
 * Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
