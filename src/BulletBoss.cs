/*
 * Move sets a left or right speed; each frame the bullet moves along that direction turned by its
 * own rotation, scaled by the frame time.
 */
using UnityEngine;

public class BulletBoss : MonoBehaviour
{
    Vector3 velocity;

    public void Move(bool faceRight, float speed)
    {
        velocity = (faceRight ? Vector3.right : Vector3.left) * speed;
    }

    void Update()
    {
        transform.position += transform.rotation * velocity * Time.deltaTime;
    }
}
