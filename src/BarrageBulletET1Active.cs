/*
 * Reacts only to the player: it deals 20 damage, spawns bloom with no z offset and returns to the
 * pool. Player bullets pass straight through.
 */
using UnityEngine;

public class BarrageBulletET1Active : BarrageBulletActive
{


    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(20);
            Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background).transform.localPosition = transform.localPosition;
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }
    }
}
