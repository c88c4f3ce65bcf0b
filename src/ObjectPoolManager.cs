/*
 * A lazily created singleton maps string keys to ObjectPool instances and forwards spawn and
 * destroy requests to the pool registered under a given name. Pools must be added with CreatePool
 * before Spawn or Destroy can reach them. An unknown name is logged, and the lookup yields null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ObjectPoolManager
{
    public Dictionary<string, ObjectPool> objectsPool;
    static ObjectPoolManager instance = null;
    public static ObjectPoolManager Instance
    {
        get
        {

            // The dictionary is created together with the instance, so objectsPool is set whenever
            // Instance has been read.
            if (instance == null)
            {
                instance = new ObjectPoolManager();
                instance.objectsPool = new Dictionary<string, ObjectPool>();

            }
            return instance;

        }

    }


    public void CreatePool(string name, ObjectPool pool)
    {
        // When a name is already registered, the first pool is kept and the new one is ignored.
        if (!objectsPool.ContainsKey(name))
        {
            objectsPool.Add(name, pool);
        }
    }

    public void Reset()
    {
        foreach (var vfxPool in objectsPool)
        {
            vfxPool.Value.Reset();
        }
    }

    public ObjectPool GetPool(string name)
    {
        try
        {
            return objectsPool[name];

        }
        catch
        {

            Debug.Log(name);
        }
        return null;
    }

    public GameObject Spawn(string name, Vector3 instantiateVector)
    {
        // With no pools registered at all, Spawn returns null without looking up the name.
        if (Instance.objectsPool.Any())
        {
            return Instance.GetPool(name).Spawn(instantiateVector, Quaternion.identity);
        }
        return null;
    }

    public void Spawn(string name, Vector3 instantiateVector, Quaternion rotation)
    {
        if (Instance.objectsPool.Any())
        {
            Instance.GetPool(name).Spawn(instantiateVector, rotation);
        }
    }

    public void Destroy(string name, GameObject target)
    {
        if (Instance.objectsPool.Any())
        {
            Instance.GetPool(name).Destroy(target);
        }

    }
}
