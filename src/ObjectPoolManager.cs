/*
 * Creates and caches one ObjectPool per prefab name, loading the prefab from Resources under
 * Prefabs and parenting each pool's holder object to this manager. GetPool falls back to ReadyPool
 * with a default size, and later calls get the cached pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolManager : Singleton<ObjectPoolManager>
{
    private Dictionary<string, ObjectPool> poolTable;

    private const int DEFAULT_POOLNUM = 1000;


    public ObjectPoolManager()
    {

    }
    
    // Use this for initialization
    void Awake () {

        // Both lookups read this table, so they need Awake to have run first.
        poolTable = new Dictionary<string, ObjectPool>();
    }

    public ObjectPool ReadyPool(string name, int num)
    {
        // An existing pool is returned as is, and num is ignored.
        if (poolTable.ContainsKey(name) == true)
        {
            return poolTable[name];
        }

        // 1. get original
        GameObject original = Resources.Load("Prefabs/" + name) as GameObject;

        // 2. no original
        if (original == null)
        {
            // Nothing is cached on failure, so a later call for the same name tries the load
            // again.
            return null;
        }

        // 3. create & Add Component
        GameObject poolObj = new GameObject(name + "_Pool");
        ObjectPool pool = poolObj.AddComponent<ObjectPool>();

        // 4. pool process
        pool.ReadyPool(original, num);

        // 5. poolObj setParent
        pool.transform.SetParent(this.transform);

        // 6. poolTable add
        poolTable.Add(name, pool);

        return pool;
    }

    public ObjectPool GetPool(string name)
    {
        if(!poolTable.ContainsKey(name))
        {
            return ReadyPool(name, DEFAULT_POOLNUM);
        }
        else
        {
           return poolTable[name];
        }
    }
}
