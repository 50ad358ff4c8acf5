// Stand-in for the PoolManager object pool: spawns prefabs that the start registered by name,
// reusing a despawned one, and activates them; despawned ones wait inactive, destroyed ones are dropped.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    static Dictionary<string, System.Func<GameObject>> prefabs = new Dictionary<string, System.Func<GameObject>>();
    static Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    internal static void Register(string name, System.Func<GameObject> make)
    {
        prefabs[name] = make;
        pools[name] = new List<GameObject>();
    }

    public static GameObject Spawn(string name)
    {
        List<GameObject> pool = pools[name];
        pool.RemoveAll(g => !g);
        GameObject obj = pool.Find(g => !g.active);
        if (obj == null)
        {
            obj = prefabs[name]();
            obj.name = name;
            obj.SetActive(false);
            pool.Add(obj);
        }
        obj.SetActive(true);
        return obj;
    }

    public static void Despawn(GameObject obj)
    {
        obj.SetActive(false);
    }
}
