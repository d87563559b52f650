/*
 * Provides thin wrappers that spawn and despawn objects in one PathologicalGames PoolManager pool,
 * looked up by POOL_KEY on every call. Spawn returns the spawned Transform, or, given a type
 * argument, a component taken from it.
 */
using UnityEngine;

namespace Rooster
{
public static class PoolUtils
{
    public static string POOL_KEY = EncryptManager.decode(@"MwACQhk=");

    public static T Spawn<T>(Transform transform, Vector3 position , Quaternion rotation) where T : Component
    {
        return PathologicalGames.PoolManager.Pools[POOL_KEY].Spawn(transform , position , rotation).GetComponent<T>();
    }

    public static T Spawn<T>(string prefapName, Vector3 position, Quaternion rotation) where T : Component
    {
        return PathologicalGames.PoolManager.Pools[POOL_KEY].Spawn(prefapName, position, rotation).GetComponent<T>();
    }

    public static Transform Spawn(string prefapName, Vector3 position, Quaternion rotation) 
    {
        return PathologicalGames.PoolManager.Pools[POOL_KEY].Spawn(prefapName, position, rotation);
    }

    public static Transform Spawn(Transform transform,Vector3 position, Quaternion rotation)
    {
        return PathologicalGames.PoolManager.Pools[POOL_KEY].Spawn(transform, position, rotation);
    }

    public static void Despawn(Transform transform)
    {
        // Only active objects are returned to the pool, so despawning something already inactive,
        // such as an object despawned earlier, is skipped.
        if (transform.gameObject.activeSelf )
        {
            PathologicalGames.PoolManager.Pools[POOL_KEY].Despawn(transform);
        }
    }

    public static void Despawn(Transform transform, float time)
    {
        if (transform.gameObject.activeSelf )
        {
            // The active check is made now, not when the delay of time seconds ends.
            PathologicalGames.PoolManager.Pools[POOL_KEY].Despawn(transform , time);
        }
    }
}
}
