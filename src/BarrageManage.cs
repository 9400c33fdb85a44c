/*
 * Runs the enemy waves of one barrage fight and keeps the score. For an exam, Fight starts
 * fightCor: five timed waves, each ending when every counted enemy is dead or time runs out. For a
 * normal run it starts fightNormalCor: three spawns, 5 s apart. Enemies report deaths through
 * EnemyByDestory and summons through EnemyAdd. Together these keep enemy_alive_count and the
 * enemys list, which timeouts and EndFight use to destroy what is left. Both coroutines pass the
 * score to BarrageRootActive.EndFight(int). An early stop goes through EndFight(), which halts the
 * coroutines and returns the score so far.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrageManage:MonoSingleton<BarrageManage>
{
    public Transform[] gentrs;
    private Vector3 add_z;
    public GameObject enemy_xuanze_1;
    public GameObject enemy_tiank_1;
    public GameObject enemy_jisuan_1;
    public GameObject enemy_zhenmin_1;
    private Vector3 add_y;
    public GameObject normal_enemy_gen_effect;
    public GameObject normal_enemy_destory_effect;
    public GameObject enemy_normal_1;
    public Transform barkground;
    public BarrageTimingActive barrageTimingActive;
    private int enemy_alive_count;
    private int score;
    private List<GameObject> enemys;

    private float start_time;
    private BarrageTypeEnum barrageTypeEnum;
    // Start is called before the first frame update
    void Start()
    {
        add_z = new Vector3(0, 0, 10);
        // The list is created here, so Fight, EnemyAdd and EndFight need Start to have run first.
        enemys = new List<GameObject>();
    }

    public void Fight(BarrageTypeEnum barrageTypeEnum)
    {
        // Stops any wave coroutine from an earlier fight, so a restart does not run two schedules
        // at once.
        StopAllCoroutines();
        this.barrageTypeEnum = barrageTypeEnum;
        if (barrageTypeEnum == BarrageTypeEnum.exam)
        {
            StartCoroutine(fightCor());        
        }
        if (barrageTypeEnum == BarrageTypeEnum.normal)
        {
            StartCoroutine(fightNormalCor());
        }
    }

    IEnumerator fightCor()
    {
        // Each wave counts this down in 0.05 s waits, about 200 steps for 10 s.
        float enemy_survival_time = 10;
        start_time = Time.time;
        #region 3个玄泽
        enemy_alive_count = 3;
        score = 0;
        bool isTimeOut = false;
        GameObject g;
        foreach (var item in gentrs)
        {
            g = Instantiate(enemy_xuanze_1, barkground);
            g.transform.localPosition = item.localPosition;
            enemys.Add(g);
            // The alive count follows the number of spawn points and overwrites the 3 set above.
            enemy_alive_count = gentrs.Length;
            yield return new WaitForSeconds(0.02f);
        }
        while (enemy_alive_count > 0)
        {
            yield return new WaitForSeconds(0.05f);
            enemy_survival_time -= 0.05f;
            // Scaled by 10 so a full 10 s shows as 100 on the timer. The 30 s waves below use 3.3,
            // which shows 99 at the start.
            barrageTimingActive.FreshValue(enemy_survival_time * 10);
            if (enemy_survival_time <= 0)
            {
                foreach (var item in enemys)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                // A timeout pays 3 per kill: with one of three enemies still alive, the wave adds
                // 3 * 2 = 6, against 10 for killing all in time. The 3 here is fixed, not
                // gentrs.Length.
                score += 3 * (3 - enemy_alive_count);
                // Forcing the count to 0 ends the wait loop, and isTimeOut then blocks the clear
                // bonus.
                enemy_alive_count = 0;
                isTimeOut = true;
            }
        }
        if(!isTimeOut)
        {
            score += 10;
        }
        isTimeOut = false;
        print(score);
        #endregion

        #region 3个玄泽
        enemy_survival_time = 10;
        enemys.Clear();
        enemy_alive_count = 3;
        foreach (var item in gentrs)
        {
            g = Instantiate(enemy_xuanze_1, barkground);
            g.transform.localPosition = item.localPosition;
            enemys.Add(g);
            enemy_alive_count = gentrs.Length;
            yield return new WaitForSeconds(0.02f);
        }
        while (enemy_alive_count > 0)
        {
            yield return new WaitForSeconds(0.05f);
            enemy_survival_time -= 0.05f;
            barrageTimingActive.FreshValue(enemy_survival_time * 10);
            if (enemy_survival_time <= 0)
            {
                foreach (var item in enemys)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                score += 3 * (3 - enemy_alive_count);
                enemy_alive_count = 0;
                isTimeOut = true;
            }
        }
        if (!isTimeOut)
        {
            score += 10;
        }
        isTimeOut = false;
        print(score);
        #endregion

        #region 3个天坑     
        enemy_survival_time = 10;
        enemys.Clear();
        enemy_alive_count = 3;
        foreach (var item in gentrs)
        {
            g = Instantiate(enemy_tiank_1, barkground);
            g.transform.localPosition = item.localPosition;
            enemys.Add(g);
            enemy_alive_count = gentrs.Length;
            yield return new WaitForSeconds(0.02f);
        }
        while (enemy_alive_count > 0)
        {
            yield return new WaitForSeconds(0.05f);
            enemy_survival_time -= 0.05f;
            barrageTimingActive.FreshValue(enemy_survival_time * 10);
            if (enemy_survival_time <= 0)
            {
                foreach (var item in enemys)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                // The third wave doubles the rates: 6 per kill on timeout, 20 for a clear.
                score += 6 * (3 - enemy_alive_count);
                enemy_alive_count = 0;
                isTimeOut = true;
            }
        }
        if (!isTimeOut)
        {
            score += 20;
        }
        isTimeOut = false;
        print(score);
        #endregion

        #region 1个计算
        enemy_survival_time = 30;
        enemys.Clear();
        enemy_alive_count = 1;
        g = Instantiate(enemy_jisuan_1, barkground);
        // The single enemy spawns at the second spawn point, so gentrs needs at least two entries.
        g.transform.localPosition = gentrs[1].localPosition;
        BarrageEJisuanActive barrageEJisuanActive = g.GetComponent<BarrageEJisuanActive>();
        // Full HP is read from the new instance before it can be hit, as the base for partial
        // credit.
        float max_hp = barrageEJisuanActive.HP;
        enemys.Add(g);
        while (enemy_alive_count > 0)
        {
            yield return new WaitForSeconds(0.05f);
            enemy_survival_time -= 0.05f;
            barrageTimingActive.FreshValue(enemy_survival_time * 3.3f);
            if (enemy_survival_time <= 0)
            {
                foreach (var item in enemys)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                // Destroy is deferred to the end of the frame, so HP can still be read here.
                // Worked: max 200 with 50 left gives (150 / 200) * 30 = 22.5, cut to 22. A clear
                // instead adds 30.
                int hp = barrageEJisuanActive.HP;
                score += (int)((max_hp - hp) / max_hp * 30);
                enemy_alive_count = 0;
                isTimeOut = true;
            }
        }
        if (!isTimeOut)
        {
            score += 30;
        }
        isTimeOut = false;
        #endregion

        #region 1个真敏
        enemy_survival_time = 30;
        enemys.Clear();
        enemy_alive_count = 1;
        g = Instantiate(enemy_zhenmin_1, barkground);
        g.transform.localPosition = gentrs[1].localPosition;
        BarrageEZhenminActive barrageEZhenminActive = g.GetComponent<BarrageEZhenminActive>();
        max_hp = barrageEZhenminActive.HP;
        enemys.Add(g);
        while (enemy_alive_count > 0)
        {
            yield return new WaitForSeconds(0.05f);
            enemy_survival_time -= 0.05f;
            barrageTimingActive.FreshValue(enemy_survival_time * 3.3f);
            if (enemy_survival_time <= 0)
            {
                foreach (var item in enemys)
                {
                    if (item != null)
                    {
                        Destroy(item);
                    }
                }
                // The alive count includes summoned minions, so a boss kill leaves the loop
                // waiting while minions live. On timeout, only the boss's HP loss scores.
                int hp = barrageEZhenminActive.HP;
                score += (int)((max_hp - hp) / max_hp * 30);
                enemy_alive_count = 0;
                isTimeOut = true;
            }
        }
        if (!isTimeOut)
        {
            score += 30;
        }
        print(score);
        isTimeOut = false;
        #endregion
        // The best total is 10 + 10 + 20 + 30 + 30 = 100.
        enemys.Clear();

        // The fight time is stored on the player data before EndFight, so the settlement can use
        // it.
        MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData.time = Time.time - start_time;
        MonoSingleton<BarrageRootActive>.Instance.EndFight(score);
    }

    IEnumerator fightNormalCor()
    {
        start_time = Time.time;
        score = 0;
        // The effect is created without a parent and moved +10 on z.
        Instantiate(normal_enemy_gen_effect).transform.localPosition += add_z;
        GameObject g;
        foreach (var item in gentrs)
        {
            g = Instantiate(enemy_normal_1, barkground);
            g.transform.localPosition = item.localPosition + add_y;
            // The three batches come 5 s apart and all stay in enemys until the final sweep.
            enemys.Add(g);
        }
        yield return new WaitForSeconds(5);
        foreach (var item in gentrs)
        {
            g = Instantiate(enemy_normal_1, barkground);
            g.transform.localPosition = item.localPosition + add_y;
            enemys.Add(g);
        }
        yield return new WaitForSeconds(5);
        foreach (var item in gentrs)
        {
            g = Instantiate(enemy_normal_1, barkground);
            g.transform.localPosition = item.localPosition + add_y;
            enemys.Add(g);
        }
        yield return new WaitForSeconds(5);
        // A normal run lasts a fixed 15 s. It ends by a timer rather than kills, and its score
        // stays 0.
        foreach (var item in enemys)
        {
            Destroy(item);
        }
        enemys.Clear();
        MonoSingleton<BarrageRootActive>.Instance.EndFight(score);
    }

    /// <summary>
    /// Used for an early stop. It records the elapsed time, halts the wave coroutine, removes any
    /// enemy still present, and returns the score from finished waves.
    /// </summary>
    public int EndFight()
    {
        MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData.time = Time.time - start_time;
        StopAllCoroutines();
        foreach (var item in enemys)
        {
            if (item != null)
            {
                Destroy(item);
            }
        }
        enemys.Clear();
        return score;
    }

    public void EnemyByDestory()
    {
        // Each enemy death lowers the count by one, and a wave loop ends once it reaches 0 or
        // less.
        enemy_alive_count--;
    }

    public void EnemyAdd(GameObject enemy)
    {
        // Summons are counted with the wave's own enemies, so the current wave waits for them as
        // well.
        enemy_alive_count ++;
        enemys.Add(enemy);
    }
}
