/*
 * A pooled laser strike that stays still, because Update is overridden without movement. Half a
 * second after being enabled it hides its own image and turns its collider on. It then grows
 * red_image into a tall beam, explodes, shrinks the beam away and returns to the pool. If the
 * player is touched while the collider is on, it deals 100 damage and ends at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BarrageBulletZ1Active : BarrageBulletActive
{
    public RectTransform red_image;
    public GameObject jiguang_boom_effect;
    public GameObject jiguang_atk_effect;
    public Transform player_trs;

    private Image image;

    private float cur_time;

    private bool isAtked;
    private float interval = 0.5f;

    private BoxCollider2D boxCollider2D;

    /// <summary>
    /// Components are cached on the first enable. State is reset on every enable so a reused laser
    /// starts with a hidden beam, a disabled collider and a fresh timer.
    /// </summary>
    private void OnEnable()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }
        if (boxCollider2D == null)
        {
            boxCollider2D = GetComponent<BoxCollider2D>();
        }

        image.enabled = true;

        boxCollider2D.enabled = false;
        cur_time = 0;
        isAtked = false;

    }

    public override void Update()
    {
        cur_time += Time.deltaTime;
        // isAtked makes the attack start only once per activation, even though Update keeps
        // counting time.
        if (!isAtked && cur_time > interval)
        {
            isAtked = true;
            Atk();
        }
    }

    void Atk()
    {
        // Clears any coroutine still running on this object before a new beam sequence starts.
        StopAllCoroutines();
        StartCoroutine(AtkCor());
    }

    IEnumerator AtkCor()
    {
        image.enabled = false;
        boxCollider2D.enabled = true;
        red_image.gameObject.SetActive(true);
        red_image.sizeDelta = new Vector2(0, 0);

        Vector2 tar = new Vector2(50, 2000);
        // Lerp toward 2000 at 0.4 per step never reaches the target, so the loop stops at 1900.
        // The height goes 800, 1280, 1568, 1741, 1844, 1907, which is six steps of 0.02 s, while
        // the width grows to about 48.
        while (red_image.sizeDelta.y < 1900)
        {
            red_image.sizeDelta = Vector2.Lerp(red_image.sizeDelta, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }

        //爆炸
        Instantiate(jiguang_boom_effect, transform).GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero + z_add;
        // Snaps the height to the full 2000 that the Lerp fell short of.
        red_image.sizeDelta = new Vector2(red_image.sizeDelta.x, 2000);
        yield return new WaitForSeconds(0.2f);


        tar = new Vector2(0, tar.y);
        // Halving the width each step never reaches 0, so the loop stops at 1. From about 48 it
        // takes six steps: 24, 12, 6, 3, 1.5, 0.75.
        while (red_image.sizeDelta.x > 1)
        {
            red_image.sizeDelta = Vector2.Lerp(red_image.sizeDelta, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }

        red_image.gameObject.SetActive(false);
        MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
    }

    /// <summary>
    /// The collider is only on during AtkCor, so this can fire only after the half-second warning.
    /// </summary>
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            MonoSingleton<BarragePlayerActive>.Instance.OnDemage(100);

            // Turning the collider off stops further contacts from dealing damage again while the
            // laser is being pooled.
            boxCollider2D.enabled = false;

            // The hit effect is placed at the player's position, not at the laser's.
            Instantiate(jiguang_atk_effect, MonoSingleton<BarrageRootActive>.Instance.background).transform.localPosition = MonoSingleton<BarragePlayerActive>.Instance.transform.localPosition + z_add;
            red_image.gameObject.SetActive(false);
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }
    }

}
