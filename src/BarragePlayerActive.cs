/*
 * Drives the player's ship. BarrageDirButton forwards presses to ChangeDir, and Update slides the
 * ship left or right at 800 units per second, clamped to the two border transforms. InitPlayer
 * builds the player's data from completion, GoFight turns the ship on and may start auto-fire, and
 * OnDemage drains HP, spends shields and finally calls Dead. Dead hands control to
 * BarrageRootActive.EndFight. The float "a" on playerHPMat tracks how much HP is lost, from 0 to
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BarrageDirButton : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    public BarragePlayerActive barragePlayerActive;

    public PlayerDirEnum playerDirEnum;

    private bool ismouseon = false;

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }


    /// <summary>
    /// Pressing a button points the ship in that button's direction until it is released.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        ismouseon = true;
        if (ismouseon)
        {
            barragePlayerActive.ChangeDir(playerDirEnum);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ismouseon = false;
        // Releasing any button stops the ship, even if another direction button is still held.
        barragePlayerActive.ChangeDir(PlayerDirEnum.none);
    }

}

public class BarragePlayerActive : MonoSingleton<BarragePlayerActive>
{
    public BarragePlayerData barragePlayerData;

    public RectTransform bg_rtf;
    public Image background;
    public Image player_image;
    public RectTransform player_rtf;

    public GameObject bullet;
    public Transform left_border;
    public Transform right_border;

    public Material playerHPMat;

    public float interval;

    private PlayerDirEnum playerDirEnum;
    private float last_demage_time;
    private bool isFighting;
    private Vector3 start_pos;
    private BarrageTypeEnum barrageTypeEnum;

    public GameObject shield_boom;
    public GameObject dead_boom;
    private GameObject dead_effect;

    public Text shield_num_count;

    private Vector3 speed_v3=new Vector3(800,0,0);
    private Vector3 z_add_vec = new Vector3(0, 0, -10f);
    // Use this for initialization
    void Start()
    {
        start_pos = transform.localPosition;
        playerDirEnum = PlayerDirEnum.none;
        // 0 shows full HP on the HP material.
        playerHPMat.SetFloat("a", 0);
        isFighting = false;
        isFighting = true;
    }

    public void InitPlayer(PlayerInfo playerInfo)
    {
        // Five completion bands, 80 and up, 60 to 79, 40 to 59, 20 to 39 and below 20, pick the
        // BarragePlayerData preset; exactly one branch matches.
        if (playerInfo.abilityData.completion >= 80)
        {
            barragePlayerData = new BarragePlayerData(0, 5, 3);
        }
        if (playerInfo.abilityData.completion >= 60 && playerInfo.abilityData.completion < 80)
        {
            barragePlayerData = new BarragePlayerData(0, 3, 2);
        }
        if (playerInfo.abilityData.completion >= 40 && playerInfo.abilityData.completion < 60)
        {
            barragePlayerData = new BarragePlayerData(0, 2, 1);
        }
        if (playerInfo.abilityData.completion >= 20 && playerInfo.abilityData.completion < 40)
        {
            barragePlayerData = new BarragePlayerData(0, 1, 1);
        }
        if (playerInfo.abilityData.completion < 20)
        {
            barragePlayerData = new BarragePlayerData(0,0,1);
        }
        // Attack power is replaced by the completion value itself; for example, completion 75
        // gives atk 75.
        barragePlayerData.atk = playerInfo.abilityData.completion;

        // start_pos stays zero if Start has not run yet, and then the position is left as it is.
        if(start_pos!=Vector3.zero)
        {
            transform.localPosition = start_pos;
        }

        // With shields left the HP display starts full. With none it starts fully drained.
        if(barragePlayerData.shield_num>0)
        {
            playerHPMat.SetFloat("a", 0);
        }
        else
        {
            playerHPMat.SetFloat("a",1);
        }
        shield_num_count.text = barragePlayerData.shield_num.ToString();
    }

    public void GoFight(BarrageTypeEnum barrageTypeEnum)
    {
        isFighting = true;
        gameObject.SetActive(true);
        // In the normal barrage type the ship does not auto-fire.
        if(barrageTypeEnum!=BarrageTypeEnum.normal)
        StartCoroutine(BulletCor());
    }

    // Update is called once per frame
    void Update()
    {
        if (!isFighting)
        {
            return;
        }
        if (playerDirEnum == PlayerDirEnum.left)
        {
            // If the next step would pass the left border, the ship snaps onto it and skips the
            // rest of this frame.
            if ((transform.localPosition - speed_v3 * Time.deltaTime).x < left_border.localPosition.x)
            {
                transform.localPosition = new Vector3(left_border.localPosition.x, transform.localPosition.y, 0);
                return;
            }
            transform.localPosition -= speed_v3 * Time.deltaTime;
        }
        if (playerDirEnum == PlayerDirEnum.right)
        {
            // The same clamp for the right border.
            if ((transform.localPosition + speed_v3 * Time.deltaTime).x > right_border.localPosition.x)
            {
                transform.localPosition = new Vector3(right_border.localPosition.x, transform.localPosition.y, 0);
                return;
            }
            transform.localPosition += speed_v3 * Time.deltaTime;
        }

    }

    /// <summary>
    /// Fires forever, spawning a pooled bullet at the ship's position every interval seconds. It
    /// ends only when coroutines are stopped, for example when Dead deactivates the GameObject.
    /// </summary>
    IEnumerator BulletCor()
    {
        while (true)
        {
            GameObject g = MonoSingleton<ObjectPool>.Instance.InstanceObject(bullet, bg_rtf);
            g.transform.localPosition = transform.localPosition;
            yield return new WaitForSeconds(interval);
        }
    }

    public void ChangeDir(PlayerDirEnum playerDirEnum)
    {
        this.playerDirEnum = playerDirEnum;
    }

    public void OnDemage(int atk)
    {
        MainCameraManager.Instance.ShowRGBSeparate(2);
        // Falls back to the player data held by BarrageRootActive if none has been set.
        if (barragePlayerData == null)
        {
            barragePlayerData = BarrageRootActive.Instance.barragePlayerData;
        }
        // Death is only checked at the start of a hit. The hit that uses up the last shield leaves
        // the ship at 0 HP, and the next hit kills it.
        if(barragePlayerData.HP<=0&&barragePlayerData.shield_num<=0)
        {
            Dead();
            return;
        }
        // For example, with HP 100, shield 2 and hits of 40, HP goes 60, 20, −20. It is then
        // clamped to 0, the shield drops to 1 and HP refills to 100.
        barragePlayerData.HP -= atk;
        // demage_hp adds the full hit, not the part HP could absorb, so a hit of 40 on 20 HP adds
        // 40.
        barragePlayerData.demage_hp += atk;
        if (barragePlayerData.HP < 0)
        {
            // Landing exactly on 0 does not use a shield; only going below 0 does.
            barragePlayerData.HP = 0;
            //护盾数量减少一个
            barragePlayerData.shield_num -= 1;
            //护盾爆炸
            ShieldBloom();
            if (barragePlayerData.shield_num > 0)
            {
                shield_num_count.text = barragePlayerData.shield_num.ToString();
                // A refill happens only while shields remain. Using the last one leaves HP at 0
                // and clears the counter text.
                barragePlayerData.HP = 100;
            }
            else
            {
                shield_num_count.text = string.Empty;
            }
        }
        // HP 60 gives a = 0.4, and HP 0 gives a = 1.
        playerHPMat.SetFloat("a", 1f - barragePlayerData.HP / 100f);
    }

    void Dead()
    {
        //回合外残影
        MainCameraManager.Instance.ShowFault();

        //死亡爆炸
        dead_effect = Instantiate(dead_boom, background.transform);
        // The death effect is parented to the background, so it stays after the ship is hidden. It
        // is kept in dead_effect so Clear can remove it.
        dead_effect.transform.localPosition = transform.localPosition+ z_add_vec;

        // Hiding the ship also stops BulletCor, and this happens before the root is told the fight
        // is over.
        gameObject.SetActive(false);
        BarrageRootActive.Instance.EndFight();
    }

    /// <summary>
    /// Removes a leftover death effect, if any.
    /// </summary>
    public void Clear()
    {
        if (dead_effect != null)
            Destroy(dead_effect);
    }

    void ShieldBloom()
    {
        //回合外残影
        MainCameraManager.Instance.ShowFault();
        // The shield explosion is placed under the background at the ship's position, moved 10
        // units along negative z.
        var temp = Instantiate(shield_boom, background.transform);
        temp.transform.localPosition = transform.localPosition+ z_add_vec;
    }
}
