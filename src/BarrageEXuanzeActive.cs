/*
 * Enemy that moves down into the arena, then jitters at random while firing one bullet per
 * interval in a random downward spread. Each bullet is red or white. Start fixes the entry target
 * and reads the red chance and fire interval for the level, once. Update runs the entry until the
 * target height is passed, then moves and fires. Player bullets lower HP by the player's atk. When
 * HP drops below zero, the enemy spawns a bloom effect, tells BarrageManage one enemy is gone, and
 * destroys itself.
 */
using UnityEngine;

public class BarrageEXuanzeActive : BarrageEnemyActive
{
    public int HP;
    public int ATK;

    public GameObject bullet_white;
    public GameObject bullet_red;
    public Transform playerTrs;
    public AnimationCurve animationCurve;
    public Vector3 enter_speed;
    public float move_speed;
    public GameObject bloom_effect;
    private float curTime;

    private Vector3 first_tar;
    private bool isEnter;
    private BarragePlayerData barragePlayerData;
    private bool isOver;
    private int red_riot;
    private Vector3 move_dir;
    private Vector3 bullet_dir;
    private float interval = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        isOver = false;
        // Only the y of 300 matters here: the entry ends on the first frame the position is below
        // it, and the spawn x is kept.
        first_tar = new Vector3(transform.localPosition.x, 300, 0);
        bullet_dir = new Vector3();
        PropertyLoad();
    }

    private void PropertyLoad()
    {
        // The level comes from BarrageEnemyData, which is built before the fight starts. Higher
        // levels fire more often and have a larger red_riot: level 5 fires every 0.1 s and level 1
        // every 0.5 s. A level outside 1–5 keeps red_riot 0 and interval 0.2.
        int level = MonoSingleton<BarrageRootActive>.Instance.barrageEnemyData.level;
        if (level == 5)
        {
            red_riot = 50;
            interval = 0.1f;
        }

        if (level == 4)
        {
            red_riot = 40;
            interval = 0.2f;
        }

        if (level == 3)
        {
            red_riot = 30;
            interval = 0.3f;
        }

        if (level == 2)
        {
            red_riot = 20;
            interval = 0.4f;
        }

        if (level == 1)
        {
            red_riot = 10;
            interval = 0.5f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isOver)
        {
            return;
        }

        if (!isEnter)
        {
            EnterScene();
        }
        else
        {
            // A new random direction each frame gives a jittering walk at move_speed. The int
            // Random.Range excludes 100. If both draws are 0, Vector3.Normalize returns zero and
            // the enemy stays put that frame.
            move_dir.x = UnityEngine.Random.Range(-100, 100);
            move_dir.y = UnityEngine.Random.Range(-100, 100);
            transform.localPosition += Vector3.Normalize(move_dir) * move_speed * Time.deltaTime;

            // The timer is reset to 0 rather than reduced by interval, so any time past the
            // threshold is dropped.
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
        // The += already moves the transform, so the enemy moves by enter_speed every frame until
        // its y first drops below first_tar.y.
        Vector3 pos = (transform.localPosition += enter_speed * Time.deltaTime);
        if (pos.y < first_tar.y)
        {
            isEnter = true;
        }
        else
        {
            transform.localPosition = pos;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player_bullet")
        {
            OnDemage();
        }
    }

    #region 状态检测
    private void OnDemage()
    {
        // Below zero HP it is already dying, so a second hit before the deferred Destroy does
        // nothing.
        if (HP < 0)
        {
            return;
        }
        if (barragePlayerData == null)
        {
            barragePlayerData = MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData;
        }
        // Worked: HP 10 and atk 5 gives 5, then 0 (still alive), then -5, which destroys the enemy
        // on the third hit.
        HP -= barragePlayerData.atk;
        if (HP < 0)
        {
            DesSelf();
        }
    }
    #endregion

    #region 攻击
    private void Atk()
    {
        if (playerTrs == null)
        {
            playerTrs = MonoSingleton<BarragePlayerActive>.Instance.transform;
        }
        GameObject g;

        // red_riot is passed on each shot. When the call returns true the red prefab is taken from
        // the pool, otherwise the white one.
        if (MathHelper.riotRandom(red_riot))
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet_red, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        else
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet_white, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        g.transform.localPosition = transform.localPosition;
        // x in [-60, 60) and y in [-100, -40) keep y negative, so each bullet's up points downward
        // within a fan. For example, (-30, -60) normalizes to about (-0.45, -0.89).
        bullet_dir.x = UnityEngine.Random.Range(-60, 60);
        bullet_dir.y = UnityEngine.Random.Range(-100, -40);
        g.transform.up = Vector3.Normalize(bullet_dir);
    }
    #endregion

    private void DesSelf()
    {
        GameObject effect = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background.transform);
        effect.transform.localPosition = transform.localPosition;

        // This must be called once per death so the wave loop in BarrageManage sees its alive
        // count fall. The HP guard in OnDemage stops later hits from calling it again.
        MonoSingleton<BarrageManage>.Instance.EnemyByDestory();
        Destroy(gameObject);
    }

}
