/*
 * Boss-type enemy that moves down until its y falls below 500, then jitters at random. Every
 * interval seconds it picks one of two attacks at random: a burst of six bullets, or summoning
 * three BarrageEZhenmin2Active minions. Summoned minions are registered with BarrageManage through
 * EnemyAdd, so the alive count of the wave holding this enemy includes them. Unlike the other
 * enemies it has no level table: interval starts at 5 s and becomes 10 s after the first summon.
 * Damage and death follow the same below-zero HP rule and are reported to BarrageManage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrageEZhenminActive : BarrageEnemyActive
{
    public int HP;
    public int ATK;

    public GameObject bullet;
    public Vector3 enter_speed;
    public float move_speed;
    public GameObject bloom_effect;
    public GameObject enemy_zhenmin_2;
    public GameObject gen_enemy_effect;
    private BarrageEnemyData barrageEnemyData;
    private float curTime;

    private Vector3 first_tar;
    private bool isEnter;
    private BarragePlayerData barragePlayerData;
    private bool isOver;
    private Vector3 move_dir;
    public Vector3[] bullet_dirs;
    private float interval = 5;
    /// <summary>
    /// Added to spawn effects so they sit 10 units toward -z from the minion they mark.
    /// </summary>
    private Vector3 z_add = new Vector3(0, 0, -10);
    // Start is called before the first frame update
    void Start()
    {
        isOver = false;
        first_tar = new Vector3(transform.localPosition.x, 500, 0);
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
        // The += already moves the transform each frame until y first falls below 500, which
        // starts the attack phase.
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
        if (barrageEnemyData == null)
        {
            barragePlayerData = MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData;
        }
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
        // The int overload of Random.Range excludes 3, so i is 1 or 2 with even odds.
        int i = UnityEngine.Random.Range(1, 3);
        if (i == 1)
        {
            StartCoroutine(AtkCor1());
        }
        if (i == 2)
        {
            Atk2();
            // Once set to 10 it is never lowered, so after the first summon an attack comes every
            // 10 s, whichever one is drawn.
            interval = 10;
        }
    }

    /// <summary>
    /// Fires six bullets 0.1 s apart, each from the enemy's current position, so the burst follows
    /// the enemy as it moves.
    /// </summary>
    IEnumerator AtkCor1()
    {
        int count = 0;
        Vector3 v = new Vector3(0, 1, 0);
        while (true)
        {
            int angle = UnityEngine.Random.Range(-45, 45);
            GameObject g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet, MonoSingleton<BarrageRootActive>.Instance.background); 
            if (count != 0)
            {
                g.transform.up = MathHelper.DirRotate(v, angle);
            }
            else
            {
                // The first shot's up is this enemy's position minus the player's, taken once at
                // that moment. The other five use (0,1,0) turned by a random whole angle in [-45,
                // 45).
                g.transform.up = -(MonoSingleton<BarragePlayerActive>.Instance.transform.localPosition - transform.localPosition);
            }
            g.transform.localPosition = transform.localPosition;
            count++;

            // count reaches 6 after the sixth shot and breaks before a sixth wait, so the burst
            // spans about 0.5 s.
            if (count >= 6)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    private void Atk2()
    {
        GameObject g;
        Vector3 vadd;

        // The three minions go 200 units below the boss: 200 right, centre, and 200 left. Each
        // gets a spawn effect first and is counted through EnemyAdd.
        vadd = new Vector3(200, -200, 0);
        GameObject effect = Instantiate(gen_enemy_effect, MonoSingleton<BarrageRootActive>.Instance.background);
        effect.transform.localPosition = transform.localPosition + vadd + z_add;
        g = Instantiate(enemy_zhenmin_2, MonoSingleton<BarrageRootActive>.Instance.background);
        g.transform.localPosition = transform.localPosition + vadd;
        // EnemyAdd raises the alive count and stores the minion, so a wave timeout or
        // BarrageManage.EndFight can destroy it.
        MonoSingleton<BarrageManage>.Instance.EnemyAdd(g);

        vadd = new Vector3(0, -200, 0);
        effect = Instantiate(gen_enemy_effect, MonoSingleton<BarrageRootActive>.Instance.background);
        effect.transform.localPosition = transform.localPosition + vadd + z_add;
        g = Instantiate(enemy_zhenmin_2, MonoSingleton<BarrageRootActive>.Instance.background);

        g.transform.localPosition = transform.localPosition + vadd;
        MonoSingleton<BarrageManage>.Instance.EnemyAdd(g);

        vadd = new Vector3(-200, -200, 0);
        effect = Instantiate(gen_enemy_effect, MonoSingleton<BarrageRootActive>.Instance.background);
        effect.transform.localPosition = transform.localPosition + vadd + z_add;
        g = Instantiate(enemy_zhenmin_2, MonoSingleton<BarrageRootActive>.Instance.background);
        g.transform.localPosition = transform.localPosition + vadd;
        MonoSingleton<BarrageManage>.Instance.EnemyAdd(g);
    }
    #endregion

    private void DesSelf()
    {
        GameObject effect = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background.transform);
        effect.transform.localPosition = transform.localPosition + new Vector3(0, 0, -10);

        MonoSingleton<BarrageManage>.Instance.EnemyByDestory();
        Destroy(gameObject);
    }
}
