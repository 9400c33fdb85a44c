/*
 * Pops up a banner for a newly unlocked achievement. UnLockAchievement marks the id unlocked,
 * saves the unlock data held by GameManager and sets the banner text. UnLockCor then slides the
 * banner down, raises the material's _Threshold, waits a second and slides it back to the position
 * recorded in Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class AchievementRootActive : MonoSingleton<AchievementRootActive>
{
    public GameObject root;
    public Text text;
    public Material mmm;
    private Vector3 pos;
    public Transform cankao_trs;

    void Start()
    {
        pos = root.transform.localPosition;
    }

    public void UnLockAchievement(int id)
    {
        // When UnLock returns false the method stops here, so nothing is saved or shown.
        if (!AchievementManager.UnLock(id))
        {
            return;
        }
        AchievementData tmp = SourceManager.LoadAchievement(id);
        SourceManager.SaveachievementUnlockData(MonoSingleton<GameManager>.Instance.achievementUnLockData);
        text.text = tmp.text;
        StopAllCoroutines();
        StartCoroutine(UnLockCor());
    }

    private IEnumerator UnLockCor()
    {
        root.SetActive(true);
        Vector3 tar;
        // The target lies 10 below the reference, so the easing crosses cankao_trs's height in a
        // few steps and the loop can end; a target exactly on it would only ever be approached.
        tar = cankao_trs.localPosition + new Vector3(0, -10, 0);
        while (root.transform.localPosition.y > cankao_trs.localPosition.y)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }

        float i = 0;
        while (i < 1.1f)
        {
            mmm.SetFloat("_Threshold", i);
            // Each step moves a fifth of the way to 1.2, so i goes 0, 0.24, 0.43 and so on and
            // passes 1.1 after about 10 steps.
            i = Mathf.Lerp(i, 1.2f, 0.2f);
            yield return new WaitForSeconds(0.02f);
        }
        yield return new WaitForSeconds(1);

        tar = pos + new Vector3(0, 10, 0);
        while (root.transform.localPosition.y < pos.y)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }

        
        root.transform.localPosition = pos;
        mmm.SetFloat("_Threshold", 0);

        root.SetActive(false);

    }
}
