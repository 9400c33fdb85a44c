/*
 * Gives each MonoBehaviour subclass one shared instance through Instance. The first access finds
 * an existing component of type T or creates a GameObject for it, then calls Init.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour
    where T : MonoSingleton<T>
{
    private static T instance;  //泛型

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(T)) as T;

                if (instance == null)   //如果场景里还是没有就创建
                {
                    string instanceName = "Singleton of " + typeof(T);
                    instance = new GameObject(instanceName).AddComponent<T>(); //new的方法不在public构造方法调用时能自动调用init
                }
                instance.Init();
            }
            return instance;
        }
    }

    /// <summary>
    /// Every instance, found or created, survives scene loads. Init is not called here; it runs
    /// only when Instance fills its empty cached reference.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject); //最好每个单例类只调用一次
    }

    /// <summary>
    /// 初始化的数据
    /// </summary>
    public virtual void Init()
    {

    }
}
