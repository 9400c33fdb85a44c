/*
 * Logs every collider it touches. On player contact it deals 20 damage and runs the base
 * bloom-and-pool handling.
 */
using UnityEngine;

public class BarrageBulletG1Active : BarrageBulletActive
{
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        print(collider);
        if (collider.tag == "Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(20);
            base.OnTriggerEnter2D(collider);
        }
    }

}
