/*
 * Deals 20 damage on player contact and then runs the base bloom-and-pool handling. Other
 * colliders, player bullets included, are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarrageBulletEX3Active : BarrageBulletActive
{
    public Text text;

    private void OnEnable()
    {

    }

    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(20);
            base.OnTriggerEnter2D(collider);
        }
    }

}
