/*
 * An enemy that slides in by enter_speed until its local y drops below 300, then jitters randomly.
 * Every interval it fires a fixed spread of pooled bullets, one per bullet_dirs entry. The enemy
 * level, 1 to 5, shortens the interval from 0.5 s to 0.1 s. Player bullets subtract the player's
 * atk, and once HP goes below zero it explodes, notifies BarrageManage and destroys itself.
 */
using UnityEngine;

public class BarrageETiankActive : BarrageEnemyActive
{
    public int HP;
    public int ATK;

    //move
    public float move_speed;

    public GameObject buttle;

    public Vector3 enter_speed;

    private Vector3 first_tar;
    private bool isEnter;

    private BarrageEnemyData barrageEnemyData;

    public Vector3[] bullet_dirs;

    private BarragePlayerData barragePlayerData;
    public GameObject bloom_effect;

    private bool isOver;

    private float interval=0.5f;

    private Vector3 move_dir;
    private float curTime;


    private void Start()
    {
        isOver = false;
        // The entry target keeps the spawn x and stops at a height of 300.
        first_tar = new Vector3(transform.localPosition.x, 300, 0);
        PropertyLoad();
    }

    private void PropertyLoad()
    {
        // Any other level keeps the default 0.5 s interval.
        var b =MonoSingleton<BarrageRootActive>.Instance.barrageEnemyData;
        if (b.level == 1)
        {
            interval = 0.5f;
        }
        if (b.level == 2)
        {
            interval = 0.4f;
        }
        if (b.level == 3)
        {
            interval = 0.3f;
        }
        if (b.level == 4)
        {
            interval = 0.2f;
        }
        if (b.level == 5)
        {
            interval = 0.1f;
        }
    }

    private void Update()
    {
        if (isOver)
        {
            return;
        }

        // Movement and firing wait until entry is done, so the attack timer only starts after
        // arrival.
        if (!isEnter)
        {
            EnterScene();
        }
        else
        {
            // A new random direction each frame from integer components from −100 to 99,
            // normalized so speed stays at move_speed.
            move_dir.x = UnityEngine.Random.Range(-100, 100);
            move_dir.y = UnityEngine.Random.Range(-100, 100);

            transform.localPosition += Vector3.Normalize(move_dir) * move_speed * Time.deltaTime;

            curTime += Time.deltaTime;
            if (curTime > interval)
            {
                Atk();
                curTime = 0;
            }

        }
    }

    private void EnterScene()
    {
        // The compound assignment moves the transform and gives a the new position. Entry finishes
        // only after y drops below 300, which needs a spawn above 300 and a negative
        // enter_speed.y.
        var a = transform.localPosition += enter_speed * Time.deltaTime;
        if (a.y < first_tar.y)
        {
            isEnter = true;
        }
        else
        {
            transform.localPosition = a;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player_bullet")
        {
            OnDemage();
        }
    }

    private void OnDemage()
    {
        // Below zero HP it is already dying, so a second hit before the deferred Destroy does
        // nothing.
        if (HP < 0)
        {
            return;
        }
        if (barrageEnemyData == null)
        {
            // Damage per hit is the player's atk, read from the BarragePlayerActive singleton.
            barragePlayerData = MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData;
        }

        // With HP 50 and atk 30 the values go 20, then −10, so the second hit destroys it. Landing
        // exactly on 0 leaves it alive.
        HP -= barragePlayerData.atk;

        if (HP < 0)
        {
            DesSelf();
        }
    }

    void Atk()
    {

        // The directions are used exactly as set, not aimed at the player and not normalized. An
        // empty array makes the attack fire nothing.
        foreach(var dir in bullet_dirs)
        {
            GameObject g = MonoSingleton<ObjectPool>.Instance.InstanceObject(buttle, MonoSingleton<BarrageRootActive>.Instance.background);
            g.transform.localPosition = transform.localPosition;
            // Setting up aims each bullet, and the bullet's own Update then moves it that way.
            g.transform.up = dir;
        }

    }

    private void DesSelf()
    {
        var a = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background.transform);
        // Unlike the other enemy's explosion, this one is placed at the enemy's position with no z
        // offset.
        a.transform.localPosition = transform.localPosition;
        // BarrageManage is informed before the GameObject is destroyed at the end of the frame.
        MonoSingleton<BarrageManage>.Instance.EnemyByDestory();
        Destroy(gameObject);
    }
}
