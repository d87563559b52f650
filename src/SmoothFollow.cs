/*
 * In LateUpdate, after the frame's Update calls, places the camera at its target's position plus
 * offset. It follows only once ActiveCamera has been called and a target is set.
 */
using Rooster;
using UnityEngine;

public class SmoothFollow : SingletonGame<SmoothFollow>
{
    public Vector3 offset;
    Transform target;
    bool following;

    public void SetTarget(Transform t)
    {
        target = t;
    }

    public void ActiveCamera()
    {
        following = true;
    }

    /// <summary>
    /// Changes only y; the offset's x and z stay as set.
    /// </summary>
    public void ChangeOffsetCameraY(float y)
    {
        offset.y = y;
    }

    void LateUpdate()
    {
        if (following && target != null)
        {
            transform.position = target.position + offset;
        }
    }
}
