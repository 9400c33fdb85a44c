/*
 * Plays a pooled line attack: after a 0.5 s warning it stretches the image, turns the collider on
 * for 0.1 s, shrinks the image away and returns the object to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RuningLineEnemyActive : MonoBehaviour
{
    public Transform image_trs;
    public Collider2D collider2D;

    private void OnEnable()
    {
        StartCoroutine(AtkCor());
    }

    private IEnumerator AtkCor()
    {
        collider2D.enabled = false;
        Vector3 tar_scale = new Vector3(1, 0.1f, 1);
        image_trs.localScale = tar_scale;
        // The target is set past 1 so that the lerp actually crosses 1; from 0.1 in half-steps y
        // goes 0.6, 0.85, 0.975, 1.0375, which ends the loop after four ticks.
        tar_scale.y = 1.1f;
        yield return new WaitForSeconds(0.5f);
        while (image_trs.localScale.y < 1)
        {
            image_trs.localScale = Vector3.Lerp(image_trs.localScale, tar_scale, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        collider2D.enabled = true;
        yield return new WaitForSeconds(0.1f);
        collider2D.enabled = false;
        tar_scale.y = 0f;
        while (image_trs.localScale.y > 0.05f)
        {
            image_trs.localScale = Vector3.Lerp(image_trs.localScale, tar_scale, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        // Snaps to exactly zero, because the 0.3 lerp only approaches it.
        image_trs.localScale = tar_scale;
        MonoSingleton<ObjectPool>.Instance.CollectObj(this.gameObject);
    }
}
