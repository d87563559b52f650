using UnityEngine;

namespace Rooster
{
    /// <summary>
    /// A scene singleton that also claims Instance in Awake: the first one is kept and a later
    /// duplicate destroyed.
    /// </summary>
    public class Singleton<T> : SingletonGame<T> where T : MonoBehaviour
    {
        public virtual void Awake()
        {
            if (instance == null)
            {
                instance = this as T;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }
    }
}
