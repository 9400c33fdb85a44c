/*
 * The player's own bullet. It travels and leaves the ±2000 band like the base bullet. It passes
 * through the player, but any other contact triggers the camera's RGB-separation effect, spawns
 * bloom and returns it to the pool.
 */
using UnityEngine;

public class BarrageBulletP1Active : BarrageBulletActive
{
    /// <summary>
    /// A smaller z offset than the base z_add, used for this bullet's hit effect.
    /// </summary>
    private Vector3 z_up = new Vector3(0, 0, -10f);

    public override void Update()
    {
        if (transform.localPosition.y > 2000 || transform.localPosition.y < -2000)
        {
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }
        transform.localPosition += transform.up * speed * Time.deltaTime;

    }

    /// <summary>
    /// Anything not tagged Player counts as a hit, so the effect and pooling also happen on enemy
    /// bullets.
    /// </summary>
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            return;
        }

        MonoSingleton<MainCameraManager>.Instance.ShowRGBSeparate(1);
        Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background).transform.localPosition = transform.localPosition + z_up;
        MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
    }
}
