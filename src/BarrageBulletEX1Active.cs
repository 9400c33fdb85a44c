/*
 * Contact with an Enemy is ignored. A player bullet destroys it, spawning boom_effect_2 offset by
 * z_add before pooling. Touching the player deals 10 damage, then runs the base bloom-and-pool
 * handling.
 */
using UnityEngine;

public class BarrageBulletEX1Active : BarrageBulletActive
{
    public GameObject boom_effect_2;
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag=="Enemy")
        {
            //无法击破
            return;
        }

        if (collider.tag == "Player_bullet")
        {
            // Uses boom_effect_2 rather than the base bloom, so being shot looks different from
            // hitting the player.
            Instantiate(boom_effect_2, MonoSingleton<BarrageRootActive>.Instance.background).transform.localPosition = transform.localPosition+z_add;
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }

        if(collider.tag=="Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(10);
            base.OnTriggerEnter2D(collider);
        }
    }

}
