/*
 * Base behaviour for pooled bullets. Each frame it moves the object along its own up axis at
 * speed. Once its local y goes past 2000 in either direction, it returns to the object pool. On
 * any trigger contact it spawns bloom_effect under the background, shifted by z_add, and returns
 * to the pool.
 */
using UnityEngine;

public class BarrageBulletActive : MonoBehaviour {
    public float speed;
    public GameObject bloom_effect;
    protected Vector3 z_add = new Vector3(0, 0, -20f);

    public virtual void Update()
    {
        if (transform.localPosition.y > 2000 || transform.localPosition.y < -2000)
        {
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }
        transform.localPosition += transform.up * speed * Time.deltaTime;
    }

    public virtual void OnTriggerEnter2D(Collider2D collider)
    {
        var g = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background);
        g.transform.localPosition = transform.localPosition + z_add;

            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);

    }

}
