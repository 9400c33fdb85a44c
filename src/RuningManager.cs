/*
 * Runs enemy spawning for the running mini-game and ends a round. StartRuning begins a loop that
 * takes one random enemy from the object pool every 2 seconds. Both end methods stop that loop,
 * read the remaining time from the timer, turn it into a score and pass it to
 * RuningRootActive.RuningEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RuningManager : MonoSingleton<RuningManager>
{
    public RuningTimingRootActive runingTimingRootActive;
    public GameObject enemy_down_1, enemy_down_line, enemy_up_1, enemy_up_line, background;
    public Transform start_trs_down, start_trs_mid, start_trs_up;

    private void Start()
    {

    }

    public void StartRuning()
    {
        StartCoroutine(RuningCor());
    }

    private IEnumerator RuningCor()
    {
        while (true)
        {
            // Range with int bounds excludes the max, so r and c are each 0 or 1, which makes four
            // equally likely enemy kinds.
            int r = UnityEngine.Random.Range(0, 2);
            GameObject enemy = null;
            if (r == 0)
            {
                int c = UnityEngine.Random.Range(0, 2);
                if (c == 0)
                {
                    enemy = MonoSingleton<ObjectPool>.Instance.InstanceObject(enemy_down_1, background.transform);
                }
                else
                {
                    enemy = MonoSingleton<ObjectPool>.Instance.InstanceObject(enemy_down_line, background.transform);
                }
                // Both lower-lane prefabs start from the same point, while the two upper prefabs
                // use different start points.
                enemy.transform.localPosition = start_trs_down.localPosition;
            }
            if (r == 1)
            {
                int c = UnityEngine.Random.Range(0, 2);
                if (c == 0)
                {
                    enemy = MonoSingleton<ObjectPool>.Instance.InstanceObject(enemy_up_1, background.transform);
                    enemy.transform.localPosition = start_trs_up.localPosition;
                }
                else
                {
                    enemy = MonoSingleton<ObjectPool>.Instance.InstanceObject(enemy_up_line, background.transform);
                    enemy.transform.localPosition = start_trs_mid.localPosition;
                }
            }

            yield return new WaitForSeconds(2f);
        }
    }

    /// <summary>
    /// Called from the player's collision handler; enemies already spawned stay where they are.
    /// </summary>
    public void RuningOver()
    {
        StopAllCoroutines();
        float time = runingTimingRootActive.StopTiming();
        int sc = MathHelper.RuningTime2Score(time, 10f);
        MonoSingleton<RuningRootActive>.Instance.RuningEnd(sc);
    }

    /// <summary>
    /// Called when the timer reaches zero; unlike RuningOver, it also disables every pooled object,
    /// which clears enemies still on screen.
    /// </summary>
    public void RuningDone()
    {
        StopAllCoroutines();
        MonoSingleton<ObjectPool>.Instance.DisableAll();
        float time = runingTimingRootActive.StopTiming();
        int sc = MathHelper.RuningTime2Score(time, 10f);
        MonoSingleton<RuningRootActive>.Instance.RuningEnd(sc);
    }
}
