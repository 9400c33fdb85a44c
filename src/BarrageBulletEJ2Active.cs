/*
 * A single hit from a player bullet replaces this bullet with boom_self, placed at its exact
 * position with no z offset, and pools it. Touching the player deals 20 damage, then runs the base
 * bloom-and-pool handling.
 */
using UnityEngine;

public class BarrageBulletEJ2Active : BarrageBulletActive
{
    public GameObject boom_self;
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag=="Player_bullet")
        {
            Instantiate(boom_self, MonoSingleton<BarrageRootActive>.Instance.background).transform.localPosition = transform.localPosition;
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }

        if(collider.tag=="Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(20);
            base.OnTriggerEnter2D(collider);
        }
    }
}
