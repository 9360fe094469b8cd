// Stand-in for the pooling plugin (PoolManager and its SpawnPool): a pool is a component that
// registers under its object's name when it wakes; Spawn reuses a despawned instance of the prefab
// or clones one, and Despawn deactivates an instance and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
    private readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
    private readonly List<Transform> despawned = new List<Transform>();

    void Awake()
    {
        PoolManager.Pools[gameObject.name] = this;
    }

    void OnDestroy()
    {
        PoolManager.Pools.Remove(gameObject.name);
    }

    public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
    {
        Transform instance = despawned.Find(t => prefabOf[t] == prefab);
        if (instance == null)
        {
            instance = (Transform)Instantiate(prefab, position, rotation);
            prefabOf[instance] = prefab;
        }
        despawned.Remove(instance);
        instance.position = position;
        instance.rotation = rotation;
        instance.gameObject.SetActive(true);
        instance.gameObject.SendMessage("OnSpawned");
        return instance;
    }

    public void Despawn(Transform instance)
    {
        instance.gameObject.SetActive(false);
        despawned.Add(instance);
    }
}
