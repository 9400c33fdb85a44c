/*
 * Shows the classmates held in worldData in pages, one page per fill of the classmateSingleActives
 * slots, with a page counter and wrap-around paging. Show reads the world data, works out the page
 * count and starts ShowCor. ShowCor pops the panel in with a scale overshoot and then fills page
 * one. Next and Last move the page index and refill the slots through FreshClassmates. Show must
 * run before FreshClassmates, Next or Last, because those read worldData and max_pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassmateRootActive : MonoBehaviour
{
    [SerializeField]
    public ClassmateSingleActive[] classmateSingleActives;
    /// <summary>
    /// Zero-based page index; Next and Last keep it in 0..max_pages-1.
    /// </summary>
    private int number;
    private WorldData worldData;
    public Text num_text;
    public GameObject root;
    public GameObject mask;
    private int max_pages;

    public void Show()
    {
        worldData = MonoSingleton<GameManager>.Instance.worldData;
        // The classmates come first in worldData.personDatas; each page fills the slots once.
        max_pages = (worldData.classmate_count + classmateSingleActives.Length - 1) / classmateSingleActives.Length;
        // Stopping first means a second Show restarts the pop-in instead of running two scale
        // animations at once.
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {
        mask.SetActive(true);
        root.SetActive(true);
        root.transform.localScale = Vector3.zero;
        // All slots are hidden while the panel grows, so entries from an earlier opening are not
        // seen.
        foreach (var item in classmateSingleActives)
        {
            item.Close();
        }
        Vector3 tar = new Vector3(1.1f, 1.1f, 1.1f);
        // Scale grows toward 1.1 by 40% of the remaining gap every 0.02 s until x passes 1, then
        // snaps to 1.1. It then eases back toward 1 until x is at most 1.03, which gives a small
        // bounce.
        while (root.transform.localScale.x < 1f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = tar;
        tar = new Vector3(1f, 1f, 1f);
        while (root.transform.localScale.x > 1.03f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }

        number = 0;
        FreshClassmates();
    }
    public void FreshClassmates()
    {
        num_text.text = (number + 1) + "/" + max_pages;
        for (int i = 0; i < classmateSingleActives.Length; i++)
        {
            // Flat index into personDatas: on the second page (number 1) with 4 slots, slot 0
            // shows person 4 and slot 3 shows person 7.
            int index = number * classmateSingleActives.Length + i;
            if (index < worldData.classmate_count)
            {
                // The slot is reactivated first, because its Close deactivates the whole object.
                classmateSingleActives[i].gameObject.SetActive(true);
                classmateSingleActives[i].Show(worldData.personDatas[index]);
            }
            else
            {
                classmateSingleActives[i].Close();
            }
        }
    }
    public void Close()
    {
        mask.SetActive(false);
        root.SetActive(false);
    }
    public void Next()
    {
        number++;
        // Moving past the last page wraps back to page 0.
        if (number > max_pages - 1)
        {
            number = 0;
        }
        FreshClassmates();
    }
    public void Last()
    {
        number--;
        if (number < 0)
        {
            // Moving back from page 0 lands on the last page.
            number = max_pages - 1;
        }
        FreshClassmates();
    }
}
