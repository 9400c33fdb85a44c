/*
 * Opens the achievement panel: it reloads the saved unlock list, sets the completion slider and
 * each entry's locked or unlocked look, then shows the panel and mask with a grow-in scale
 * animation. Close hides both again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AchieveRootActive : MonoBehaviour
{
    public Image mask;
    public GameObject root;
    public Slider complier_slider;
    public AchieveSingleActive[] achieveSingleActives;
    private AchievementUnLockData achievementUnLockData;

    // Start is called before the first frame update
    void Start()
    {
        
    }


    public void Show()
    {
        // The unlock data is loaded on every open, so unlocks saved since the last open show.
        achievementUnLockData = MonoSingleton<GameManager>.Instance.LoadAchievementUnlockData();
        // Percent of entries unlocked. For example, 3 unlocked out of 12 entries gives 100 * 3 /
        // 12 = 25; the float cast keeps the division from truncating to 0.
        complier_slider.value = 100 * ((float)achievementUnLockData.unlockId.Count / achieveSingleActives.Length);
        // Ids are 1-based: array entry 0 matches achievement id 1, entry 1 matches id 2, and so
        // on.
        int id = 1;
        foreach(AchieveSingleActive t in achieveSingleActives)
        {
            if(achievementUnLockData.unlockId.Contains(id))
            {
                t.Show(true);
            }else
            {
                t.Show(false);
            }
            id++;
        }
        root.SetActive(true);
        mask.gameObject.SetActive(true);
        // A repeated Show restarts the animation from 0.5 instead of running two at once.
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }

    private IEnumerator ShowCor()
    {
        root.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
        Vector3 tar = new Vector3(1, 1, 1);
        // Each step covers 0.4 of the gap, so the scale goes 0.5, 0.7, 0.82 and so on, passes 0.99
        // after 8 steps (about 0.16 s), and is then snapped to 1.
        while (root.transform.localScale.x < 0.99f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = tar;
    }

    public void Close()
    {
        mask.gameObject.SetActive(false);
        root.SetActive(false);
    }
}
