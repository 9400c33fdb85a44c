/*
 * An enemy that jitters in a fresh random direction every frame. After its first second it fires
 * one sweeping volley of aimed-down bullets. Atk then pushes the interval to 1e17 seconds, so in
 * practice the timer never triggers a second attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrageEGanRaoActive : BarrageEnemyActive {
    //move
    public float move_speed;

    public GameObject boom_effect;

    public GameObject bullet;
    public GameObject bullet_red;

    private Vector3 move_dir;
    private float curTime;
    private float interval = 1;

    private int red_riot;
    private Vector3 bullet_dir;

    private void Update()
    {
        // Integer components from −100 to 99. The direction is normalized, so speed does not
        // depend on their size; if both are zero, Vector3.Normalize gives zero and the enemy stays
        // still that frame.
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

    void Atk()
    {
        // Effectively disables further calls to Atk from Update.
        interval = 1e17f;
        // With int arguments the upper bound is excluded, so index is always 1 and Atk1Cor is the
        // only pattern used.
        int index = UnityEngine.Random.Range(1, 2);
        if (index == 1)
            StartCoroutine(Atk1Cor());
    }

    IEnumerator Atk1Cor()
    {
        // The sweep angles are measured from straight down.
        bullet_dir = new Vector3(0, -1, 0);
        int i;
        // Sweeps from -30° to 30° in 5° steps, then back down from 25°, since the first loop exits
        // at 35: 25 shots, 0.3 s apart.
        for (i = -30; i <= 30; i += 5)
        {
            var temp = MathHelper.DirRotate(bullet_dir, i); 
            GenEnemy(1, temp);
            yield return new WaitForSeconds(0.3f);
        }
        for (i -= 10; i >= -30; i -= 5)
        {
            var temp = MathHelper.DirRotate(bullet_dir, i);
            GenEnemy(1, temp);
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// index 1 spawns the normal bullet and index 2 the red one, both pooled under the background
    /// at the enemy's position.
    /// </summary>
    void GenEnemy(int index,Vector3 dir)
    {
        GameObject g = null;
        if(index==2)
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet_red, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        if (index == 1)
        {
            g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet, MonoSingleton<BarrageRootActive>.Instance.background);
        }
        g.transform.localPosition = transform.localPosition;
        // Setting up aims the bullet, and its own Update then moves it along dir.
        g.transform.up = Vector3.Normalize(dir);
    }
}
