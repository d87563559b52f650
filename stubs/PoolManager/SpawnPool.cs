// Stand-in for PoolManager (not available here): a pool that reuses despawned instances of its prefabs.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public List<Transform> prefabs = new List<Transform>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            SpawnPool pool;
            if (PoolManager.Pools.TryGetValue(poolName, out pool) && ReferenceEquals(pool, this))
            {
                PoolManager.Pools.Remove(poolName);
            }
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            Transform prefab = prefabs.Find(p => p.name == prefabName);
            if (prefab == null)
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab " + prefabName);
                return null;
            }
            return Spawn(prefab, pos, rot);
        }

        /// <summary>
        /// Reuses an inactive instance of the prefab made by this pool, else makes one under the pool.
        /// </summary>
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform inst = null;
            foreach (KeyValuePair<Transform, Transform> kv in prefabOf)
            {
                if (kv.Value == prefab && kv.Key != null && !kv.Key.gameObject.activeSelf)
                {
                    inst = kv.Key;
                    break;
                }
            }
            if (inst == null)
            {
                inst = Object.Instantiate(prefab, transform);
                prefabOf[inst] = prefab;
            }
            inst.position = pos;
            inst.rotation = rot;
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform t)
        {
            // Only deactivates the object; PoolManager also checks that the instance was spawned
            // by this pool, logging an error when it was not, and moves it back under the pool.
            t.gameObject.SetActive(false);
        }

        public void Despawn(Transform t, float seconds)
        {
            StartCoroutine(DespawnLater(t, seconds));
        }

        IEnumerator DespawnLater(Transform t, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(t);
        }
    }
}
