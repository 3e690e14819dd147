// Stand-in for PathologicalGames' PoolManager (pooling plug-in): named pools of real clones, despawned to sleep and spawned again.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        internal readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string key]
        {
            get { return pools[key]; }
        }
    }

    // A pool is a component of the scene, registered under its poolName while it lives.
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        private readonly List<KeyValuePair<GameObject, Transform>> sleeping = new List<KeyValuePair<GameObject, Transform>>();
        private readonly Dictionary<Transform, GameObject> prefabOf = new Dictionary<Transform, GameObject>();

        private void Awake()
        {
            PoolManager.Pools.pools[poolName] = this;
        }

        private void OnDestroy()
        {
            if (PoolManager.Pools.pools.TryGetValue(poolName, out SpawnPool current) && current == this)
            {
                PoolManager.Pools.pools.Remove(poolName);
            }
        }

        public Transform Spawn(GameObject prefab)
        {
            int index = sleeping.FindIndex(s => s.Key == prefab && s.Value != null);
            Transform instance;
            if (index >= 0)
            {
                instance = sleeping[index].Value;
                sleeping.RemoveAt(index);
            }
            else
            {
                instance = Instantiate(prefab).transform;
                prefabOf[instance] = prefab;
            }
            instance.parent = transform;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            if (instance == null || !instance.gameObject.activeSelf || !prefabOf.TryGetValue(instance, out GameObject prefab))
            {
                return;
            }
            instance.gameObject.SetActive(false);
            instance.parent = transform;
            sleeping.Add(new KeyValuePair<GameObject, Transform>(prefab, instance));
        }
    }
}
