using UnityEngine;

namespace Rooster
{
    /// <summary>
    /// A per-scene manager, found in the scene when none is held or the held one was destroyed.
    /// </summary>
    public class SingletonGame<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                return instance;
            }
        }
    }
}
