/*
 * Shows a randomly chosen letter, A to D, each time it is enabled. It ignores Enemy colliders, is
 * destroyed by player bullets through the base handling, and deals 20 damage on player contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarrageBulletEX2Active : BarrageBulletActive
{
    public Text text;

    private void OnEnable()
    {
        // The int overload of Random.Range excludes the upper bound, so index is 0 to 3 and
        // exactly one branch below sets the text.
        int index = Random.Range(0, 4);
        if(index==0)
        {
            text.text = "A";
        }
        if (index == 1)
        {
            text.text = "B";
        }
        if (index == 2)
        {
            text.text = "C";
        }
        if (index == 3)
        {
            text.text= "D";
        }

    }

    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Enemy")
        {
            //无法击破
            return;
        }

        // Player bullets get the base effect and pooling with no damage dealt.
        if (collider.tag == "Player_bullet")
        {
            base.OnTriggerEnter2D(collider);
        }

        if (collider.tag == "Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(20);
            base.OnTriggerEnter2D(collider);
        }
    }

}
