/*
 * A shootable bullet with 150 HP, reset on each enable because pooled objects are reused. Player
 * bullets subtract the player's atk. For example, with atk 60 the HP goes 90, 30, −30, so the
 * third hit makes it split and explode. Touching the player deals 40 damage and explodes it
 * without splitting.
 */
using UnityEngine;

public class BarrageBulletEJ1Active : BarrageBulletActive
{
    //爆炸后分裂

    public GameObject bullet;
    public Vector3[] bullet_dirs;
    private int HP=150;

    private void OnEnable()
    {
        HP = 150;
    }

    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag=="Player_bullet")
        {
            HP -= MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData.atk;
            if(HP<=0)
            {
                RiseAgain();
                DesSelf();
            }
        }
        if(collider.tag=="Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(40);
            DesSelf();
        }
    }

    //分裂
    void RiseAgain()
    {
        foreach(var dir in bullet_dirs)
        {
            // Spawns one pooled bullet for each entry of bullet_dirs, so an empty array means the
            // bullet explodes without splitting.
            GameObject g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet, MonoSingleton<BarrageRootActive>.Instance.background);
            g.transform.localPosition = transform.localPosition;
            // Setting up aims each fragment, so its own Update carries it along dir.
            g.transform.up = dir;
        }
    }

    /// <summary>
    /// Spawns the bloom effect, offset by z_add, and returns the bullet to the pool; both hit paths
    /// end here.
    /// </summary>
    void DesSelf()
    {
        var g = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background);
        g.transform.localPosition = transform.localPosition + z_add;
        MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
    }

}
