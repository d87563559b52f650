/*
 * Reports its object's world position; the Level scene built in Game places it at x=-5.
 */
using Rooster;
using UnityEngine;

public class BeginPoint : SingletonGame<BeginPoint>
{
    public Vector3 newPosition()
    {
        return transform.position;
    }
}
