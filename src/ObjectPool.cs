using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Copies of one prefab, named "prefab name_n", so that a copy's pool is found from its name up to
/// the last '_'. A released copy is inactive and handed out again.
/// </summary>
public class ObjectPool
{
    GameObject prefab;
    List<GameObject> copies = new List<GameObject>();

    public ObjectPool(GameObject prefab)
    {
        this.prefab = prefab;
    }

    public GameObject Spawn(Vector3 position, Quaternion rotation)
    {
        GameObject copy = copies.Find(c => !c.activeSelf);
        if (copy == null)
        {
            copy = (GameObject)Object.Instantiate(prefab, position, rotation);
            copy.name = prefab.name + "_" + copies.Count;
            copies.Add(copy);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.SetActive(true);
        return copy;
    }

    public void Destroy(GameObject target)
    {
        target.SetActive(false);
    }

    public void Reset()
    {
        copies.ForEach(Destroy);
    }
}
