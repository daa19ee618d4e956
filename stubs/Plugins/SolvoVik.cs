// Replacement for the SolvoVik weapon system plug-in's object pool: WeaponSystem.Pool and ObjectPoolManager.
using System.Collections.Generic;
using UnityEngine;

namespace SolvoVik
{
    public static class WeaponSystem
    {
        public static ObjectPoolManager Pool;
    }

    public class ObjectPoolManager : MonoBehaviour
    {
        private class Pooled
        {
            public GameObject prefab;
            public GameObject instance;
            public float until;
        }

        private List<Pooled> pooled = new List<Pooled>();

        // An inactive copy of the prefab, or a new one; taken back after lifeSeconds.
        public GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation, float lifeSeconds)
        {
            Pooled item = null;
            for (int i = pooled.Count - 1; i >= 0; i--)
            {
                if (pooled[i].instance == null)
                    pooled.RemoveAt(i);
                else if (item == null && pooled[i].prefab == prefab && !pooled[i].instance.activeSelf)
                    item = pooled[i];
            }
            if (item == null)
            {
                item = new Pooled();
                item.prefab = prefab;
                item.instance = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
                pooled.Add(item);
            }
            item.instance.transform.position = position;
            item.instance.transform.rotation = rotation;
            item.instance.SetActive(true);
            item.until = Time.time + lifeSeconds;
            return item.instance;
        }

        void Update()
        {
            for (int i = 0; i < pooled.Count; i++)
            {
                Pooled item = pooled[i];
                if (item.instance != null && item.instance.activeSelf && Time.time >= item.until)
                    item.instance.SetActive(false);
            }
        }
    }
}
