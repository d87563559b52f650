using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float speed;

    /// <summary>
    /// Turns about z, speed turns a second.
    /// </summary>
    void Update()
    {
        Vector3 e = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Euler(e.x, e.y, e.z + speed * 360 * Time.deltaTime);
    }
}
