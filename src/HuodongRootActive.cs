/*
 * Activity picker that lists either class activities or club activities and stores the player's
 * single choice for each list in playerInfo. Which list appears depends on the player's identity
 * and club role. When both apply, the left and right arrows switch lists through Fresh.
 * Show(string, string[]) fills the shared slot buttons from one static list and lights the entry
 * matching the stored choice. Clicks from HuodongSingleActive come back through OnClick, which
 * keeps at most one lit entry per list.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuodongRootActive : MonoBehaviour
{
    public GameObject mask;
    public GameObject root;
    public GameObject left;
    public GameObject right;
    public Text title;
    public HuodongSingleActive[] huodongSingleActives;
    /// <summary>
    /// Each list has five entries, one per slot; the literal "null" marks a slot to hide.
    /// </summary>
    private static string[] class_huodong = new string[] { "聚餐", "KTV", "轰趴","课后辅导","null"};

    /// <summary>
    /// Club lists are chosen by role ("部长" or "主席") together with club name, in both Show and
    /// Fresh.
    /// </summary>
    private static string[] shetuan_huodong_music_buzhang = new string[] { "聚餐", "KTV", "声音训练", "编曲学习", "null" };
    private static string[] shetuan_huodong_music_zhuxi = new string[] { "聚餐", "KTV", "活动策划", "社费收取", "null"};

    private static string[] shetuan_huodong_jike_buzhang = new string[] { "聚餐", "KTV", "CTF训练", "入侵/防御训练","编程训练"};
    private static string[] shetuan_huodong_jike_zhuxi = new string[] { "聚餐", "KTV", "入侵策划", "社费收取", "null"};
    private static string[] shetuan_huodong_dongman_buzhang = new string[] { "聚餐", "KTV", "绘画练习", "参加漫展", "null" };
    private static string[] shetuan_huodong_dongman_zhuxi = new string[] { "聚餐", "KTV", "活动策划", "社费收取", "null" };
    private static string[] shetuan_huodong_xueshenghui_buzhang = new string[] { "聚餐", "KTV", "技能培训", "null", "null" };
    private static string[] shetuan_huodong_xueshenghui_zhuxi = new string[] { "聚餐", "KTV", "活动赞助", "null", "null" };
    private bool isClass;
    /// <summary>
    /// The lit button of each list, kept so the next pick can dim it; null when nothing in that
    /// list is chosen.
    /// </summary>
    private HuodongSingleActive class_single;
    private HuodongSingleActive shetuan_single;
    public void Show()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        mask.SetActive(true);
        root.SetActive(true);
        // Both arrows start hidden. The left one is shown only when the player has both a class
        // list and a club list.
        left.SetActive(false);
        right.SetActive(false);
        PlayerInfo p = MonoSingleton<GameManager>.Instance.playerInfo;
        // A "班长" sees the class list first, even when also holding a club role.
        if (p.identity == "班长")
        {
            title.text = "班级活动";
            Show("班级活动", class_huodong);
            // Any club role other than "部员" also gives access to the club list, through the left
            // arrow.
            if (p.communityData != null && p.communityData.playerIdentify !="部员")
            {
                left.SetActive(true);
            }
        }
        else if (p.communityData != null && p.communityData.playerIdentify != "部员")
        {
            title.text = "社团活动";
            // Role and club name together pick one of eight club lists.
            if (p.communityData.playerIdentify == "部长")
            {
                if (p.communityData.communityName == "学生会")
                {
                    Show("社团活动", shetuan_huodong_xueshenghui_buzhang);
                }
                if (p.communityData.communityName == "音乐社")
                {
                    Show("社团活动", shetuan_huodong_music_buzhang);
                }
                if (p.communityData.communityName == "极客社")
                {
                    Show("社团活动", shetuan_huodong_jike_buzhang);
                }
                if (p.communityData.communityName == "动漫社")
                {
                    Show("社团活动", shetuan_huodong_dongman_buzhang);
                }
            }
            if (p.communityData.playerIdentify == "主席")
            {
                if (p.communityData.communityName == "学生会")
                {
                    Show("社团活动", shetuan_huodong_xueshenghui_zhuxi);
                }
                if (p.communityData.communityName == "音乐社")
                {
                    Show("社团活动", shetuan_huodong_music_zhuxi);
                }
                if (p.communityData.communityName == "极客社")
                {
                    Show("社团活动", shetuan_huodong_jike_zhuxi);
                }
                if (p.communityData.communityName == "动漫社")
                {
                    Show("社团活动", shetuan_huodong_dongman_zhuxi);
                }
            }
        }
    }
    /// <summary>
    /// Repeats Show's list choice for the arrow buttons, without the sound, the mask or the
    /// identity check.
    /// </summary>
    private void Fresh(string ss)
    {
        PlayerInfo p = MonoSingleton<GameManager>.Instance.playerInfo;
        if (ss == "班级活动")
        {
            title.text = "班级活动";
            Show("班级活动", class_huodong);
            if (p.communityData != null && p.communityData.playerIdentify != "部员")
            {
                left.SetActive(true);
            }
        }
        else
        {
            // This branch reads communityData without a null check. It is reached through Left,
            // whose arrow is shown only when communityData is set and the role is not "部员".
            title.text = "社团活动";
            if (p.communityData.playerIdentify == "部长")
            {
                if (p.communityData.communityName == "学生会")
                {
                    Show("社团活动", shetuan_huodong_xueshenghui_buzhang);
                }
                if (p.communityData.communityName == "音乐社")
                {
                    Show("社团活动", shetuan_huodong_music_buzhang);
                }
                if (p.communityData.communityName == "极客社")
                {
                    Show("社团活动", shetuan_huodong_jike_buzhang);
                }
                if (p.communityData.communityName == "动漫社")
                {
                    Show("社团活动", shetuan_huodong_dongman_buzhang);
                }
            }
            if (p.communityData.playerIdentify == "主席")
            {
                if (p.communityData.communityName == "学生会")
                {
                    Show("社团活动", shetuan_huodong_xueshenghui_zhuxi);
                }
                if (p.communityData.communityName == "音乐社")
                {
                    Show("社团活动", shetuan_huodong_music_zhuxi);
                }
                if (p.communityData.communityName == "极客社")
                {
                    Show("社团活动", shetuan_huodong_jike_zhuxi);
                }
                if (p.communityData.communityName == "动漫社")
                {
                    Show("社团活动", shetuan_huodong_dongman_zhuxi);
                }
            }
        }
    }
    private void Show(string ss,string[] sss)
    {
        PlayerInfo p = MonoSingleton<GameManager>.Instance.playerInfo;
        // The label ss decides which kind of list this is, while sss supplies its entries.
        if (ss == "班级活动")
        {
            int index = 0;
            foreach (var item in huodongSingleActives)
            {
                // A "null" entry hides its slot without advancing index, so every later slot reads
                // the same entry and is hidden too. With class_huodong, this hides the fifth slot.
                if (sss[index] == "null")
                {
                    item.gameObject.SetActive(false);
                    continue;
                }
                item.Show(sss[index]);
                index++;
                // The button whose label equals the player's saved class activity is lit and
                // remembered; every other shown button is dimmed.
                if (item.text.text == p.class_huodong)
                {
                    item.On();
                    class_single = item;
                }
                else
                {
                    item.Dis();
                }
            }
        }
        else
        {
            int index = 0;
            foreach (var item in huodongSingleActives)
            {
                // Here the first "null" hides its slot and ends the loop, so slots after it are
                // not touched by this call.
                if (sss[index] == "null")
                {
                    item.gameObject.SetActive(false);
                    break;
                }
                item.Show(sss[index]);
                index++;
                // Same matching as the class branch, against the saved club activity.
                if (item.text.text == p.shetuan_huodong)
                {
                    item.On();
                    shetuan_single = item;
                }
                else
                {
                    item.Dis();
                }
            }
        }
    }
    /// <summary>
    /// Left switches to the club list and swaps which arrow is visible; Right does the reverse.
    /// </summary>
    public void Left()
    {
        Fresh("社团活动");
        right.SetActive(true);
        left.SetActive(false);
    }
    public void Right()
    {
        Fresh("班级活动");
        right.SetActive(false);
        left.SetActive(true);
    }
    public void Close()
    {
        root.SetActive(false);
        mask.SetActive(false);
    }
    public void OnClick(string ss,HuodongSingleActive huodongSingleActive)
    {
        // The title text tells which list is on screen, so the click is recorded against that
        // list.
        if(title.text == "班级活动")
        {
            // A non-empty ss is a new pick: the previously lit button is dimmed so only one stays
            // lit. An empty ss is a deselect and forgets the remembered button.
            if (ss != string.Empty)
            {
                if (class_single!=null)
                {
                    class_single.Dis();
                }
                class_single = huodongSingleActive;
            }
            else
            {
                class_single = null;
            }
            // The chosen label, or an empty string for none, is stored on the player so the next
            // Show lights it again.
            MonoSingleton<GameManager>.Instance.playerInfo.class_huodong = ss;
        }
        else
        {
            if (ss != string.Empty)
            {
                if (shetuan_single != null)
                {
                    shetuan_single.Dis();
                }
                shetuan_single = huodongSingleActive;
            }
            else
            {
                shetuan_single = null;
            }
            MonoSingleton<GameManager>.Instance.playerInfo.shetuan_huodong = ss;
        }
    }
}
