/*
 * Reuses GameObjects by keeping each instance it creates in a list keyed by the source object's
 * name. InstanceObject hands out the first inactive instance in that list, or instantiates and
 * records a new one. CollectObj and DisableAll give instances back by deactivating them, so active
 * state alone marks an object as in use. The dictionary is built in Init, which MonoSingleton runs
 * on first Instance access, so calls must go through ObjectPool.Instance.
 */
using System.Collections.Generic;
using UnityEngine;
public class ObjectPool : MonoSingleton<ObjectPool>
{
    /// <summary>
    /// key是obj的名字
    /// </summary>
    Dictionary<string, List<GameObject>> pool;


    public override void Init()
    {
        base.Init();
        pool = new Dictionary<string, List<GameObject>>();
    }

    /// <summary>
    /// 实例一个物体来使用，位置和旋转由方法传入
    /// </summary>
    public GameObject InstanceObject(GameObject obj,Vector3 position,Quaternion rotation)
    {
        //如果池子中有这种类型obj
        if (pool.ContainsKey(obj.name))
        {
            //然后遍历找到闲置的obj
            foreach (GameObject go in pool[obj.name])
            {
                // An instance with CreateDelayTime is skipped until delaytime seconds have passed
                // since its last reuse, and each reuse stamps the time.
                if (go.activeSelf == false)
                {
                    CreateDelayTime delayTime = go.GetComponent<CreateDelayTime>();
                    if (delayTime != null)
                    {
                        if (Time.time - delayTime.lastInsTime < delayTime.delaytime)
                            continue; //返回循环起始位置
                        delayTime.lastInsTime = Time.time;
                    }

                    go.transform.position = position;
                    go.transform.rotation = rotation;
                    go.SetActive(true);
                    return go;
                }
            }
            //找不到闲置的obj创建一个新的返回对象
            return CreatNewObj(obj, position, rotation);
        }
        // First request for this name: the list must exist before CreatNewObj indexes it.
        pool.Add(obj.name, new List<GameObject>());
        print("add");
        return CreatNewObj(obj, position, rotation);
        
    }

    /// <summary>
    /// 实例一个物体来使用，父物体由方法传入
    /// </summary>
    public GameObject InstanceObject(GameObject obj, Transform parent)
    {
        //如果池子中有这种类型obj
        if (pool.ContainsKey(obj.name))
        {
            //然后遍历找到闲置的obj
            foreach (GameObject go in pool[obj.name])
            {
                if (go.activeSelf == false)
                {
                    // This overload only reparents and reactivates. SetParent keeps the world
                    // position, so the object stays where it was last used, and CreateDelayTime is
                    // not checked.
                    go.transform.SetParent(parent);
                    go.SetActive(true);
                    return go;
                }
            }
            //找不到闲置的obj创建一个新的返回对象
            return CreatNewObj(obj,parent);
        }
        pool.Add(obj.name, new List<GameObject>());
        return CreatNewObj(obj,parent);

    }

    /// <summary>
    /// 利用池子回收对象，将对象active设为false
    /// </summary>
    public void CollectObj(GameObject obj)
    {
        //判断池子里是否存在这种类型的obj
        if (pool.ContainsKey(obj.name.Replace("(Clone)", string.Empty)))
        {
            // Instantiate names clones "<name>(Clone)", so the suffix is stripped to find the key.
            // An object whose stripped name has no list stays active.
            obj.SetActive(false);   //取消激活
        }
    }

    /// <summary>
    /// 创建新obj并将其加入对象池
    /// </summary>
    private GameObject CreatNewObj(GameObject obj,Vector3 position,Quaternion rotation)
    {
        // Each new clone stays listed for the pool's lifetime; nothing here removes entries.
        GameObject goEx = GameObject.Instantiate(obj, position, rotation);
        pool[obj.name].Add(goEx);
        return goEx;
    }
    /// <summary>
    /// 创建新obj并将其加入对象池
    /// </summary>
    private GameObject CreatNewObj(GameObject obj, Transform parent)
    {
        GameObject goEx = GameObject.Instantiate(obj, parent);
        pool[obj.name].Add(goEx);
        return goEx;
    }

    /// <summary>
    /// 禁用池中的所有对象
    /// </summary>
    public void DisableAll()
    {
        // Deactivates every pooled instance but keeps it listed, so all of them become reusable.
        foreach (List<GameObject> list in pool.Values)
        {
            foreach (GameObject go in list)
            {
                go.SetActive(false);
            }
        }
    }
}
