/*
 * Minion enemy with no entry phase: from its first frame it jitters at random. Once the interval
 * for its level has passed, it starts one endless coroutine that sweeps single bullets back and
 * forth around straight down. Damage and death work as in the other barrage enemies, and each
 * death is reported to BarrageManage. When BarrageEZhenminActive spawns it, EnemyAdd counts it, so
 * its death also counts toward the current wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrageEZhenmin2Active : BarrageEnemyActive
{
    public int HP;
    public int ATK;

    public GameObject bullet;
    public GameObject bullet_red;
    public float move_speed;
    public GameObject bloom_effect;
    private BarrageEnemyData barrageEnemyData;
    private float curTime;

    private BarragePlayerData barragePlayerData;
    private bool isOver;
    private Vector3 move_dir;
    private Vector3 bullet_dir;
    private int cur_angle;
    private int red_riot;
    private float interval = 0.2f;
    private bool isAtking;

    // Start is called before the first frame update
    void Start()
    {
        isOver = false;
        // Atk1Cor replaces this with straight down before its first shot.
        bullet_dir = Vector3.Normalize(new Vector3(0.2f, 0.8f, 0));
        PropertyLoad();
    }

    private void PropertyLoad()
    {
        // Same level table as the other enemies, but here it only sets the delay before the first
        // sweep and the pause between sweeps. That runs from 2.3 s at level 5 to 3.0 s at level 1;
        // other levels keep 0.2 s.
        int level = MonoSingleton<BarrageRootActive>.Instance.barrageEnemyData.level;
        if (level == 5)
        {
            red_riot = 50;
            interval = 2.3f;
        }

        if (level == 4)
        {
            red_riot = 40;
            interval = 2.4f;
        }

        if (level == 3)
        {
            red_riot = 30;
            interval = 2.6f;
        }

        if (level == 2)
        {
            red_riot = 20;
            interval = 2.8f;
        }

        if (level == 1)
        {
            red_riot = 10;
            interval = 3.0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isOver)
        {
            return;
        }
        move_dir.x = UnityEngine.Random.Range(-100, 100);
        move_dir.y = UnityEngine.Random.Range(-100, 100);
        // Random jitter each frame, as with the other enemies; a zero draw leaves the position
        // unchanged that frame.
        transform.localPosition += Vector3.Normalize(move_dir) * move_speed * Time.deltaTime;

        curTime += Time.deltaTime;
        if (curTime > interval)
        {
            Atk();
            curTime = 0;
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
        // isAtking is set once and not cleared here, so only the first call starts the coroutine
        // and later calls each interval do nothing. The coroutine belongs to this object, and
        // Unity stops it when the object is destroyed.
        if (!isAtking)
        {
            isAtking = true;
            StartCoroutine(Atk1Cor());
        }
    }

    IEnumerator Atk1Cor()
    {

        bullet_dir = new Vector3(0, -1, 0);

        while (true)
        {
            // Trace: the first sweep fires at -30, -25, ... 30 (13 shots, 0.5 s apart) and leaves
            // angle at 35. The back sweep then fires at 35, 30, ... -30 (14 shots), and the
            // coroutine waits interval before repeating.
            int angle = -30;
            while (angle <= 30)
            {
                Vector3 dir = MathHelper.DirRotate(bullet_dir, angle);
                GenEnemy(1, dir);
                angle += 5;
                yield return new WaitForSeconds(0.5f);
            }
            while (angle >= -30)
            {
                Vector3 dir = MathHelper.DirRotate(bullet_dir, angle);
                GenEnemy(1, dir);
                angle -= 5;
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(interval);
        }
    }

    /// <summary>
    /// index picks the prefab: 1 for bullet, 2 for bullet_red, and Atk1Cor only passes 1. The
    /// bullet is placed at this enemy's position under the background and aimed by setting its up
    /// to dir.
    /// </summary>
    private void GenEnemy(int index, Vector3 dir)
    {
        GameObject g = null;
        if (index == 2)
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet_red, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        if (index == 1)
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        g.transform.localPosition = transform.localPosition;
        g.transform.up = Vector3.Normalize(dir);
    }
    #endregion

    private void DesSelf()
    {
        GameObject effect = Instantiate(bloom_effect, MonoSingleton<BarrageRootActive>.Instance.background.transform);
        // The effect sits 10 units toward -z from the enemy.
        effect.transform.localPosition = transform.localPosition + new Vector3(0, 0, -10);

        MonoSingleton<BarrageManage>.Instance.EnemyByDestory();
        Destroy(gameObject);
    }
}
