/*
 * Runs a panel for choosing one of five schools. Clicking an entry toggles its highlight and
 * writes the chosen name, or an empty string, to the player's info. Appear fills in the score and
 * shows the collapsed panel. Show animates the panel from its resting place to the origin at unit
 * scale, and Close animates it back. Start must run before Close, because it records the resting
 * position and scale that CloseCor returns to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectRootActive : MonoSingleton<SelectRootActive>
{
    public GameObject root;
    public GameObject mask;
    public GameObject trigger_image;
    public Button button;
    public Text grade_text;

    /// <summary>
    /// Indexed by the same values as schools, so entry i must match schools[i].
    /// </summary>
    public SelectSingleActive[] selectSingleActives;
    bool isShow;

    Vector3 pos;
    Vector3 scale;
    /// <summary>
    /// -1 means no school is selected.
    /// </summary>
    int cur_index;

    static string[] schools = { "清北大学", "交通大学", "科技大学", "胖海大学","新田大学"};

    private void OnEnable()
    {
        cur_index = -1;
    }

    private void Start()
    {
        pos = root.transform.localPosition;
        scale = root.transform.localScale;
    }

    public void OnClick(int index)
    {
        // Clicking the selected entry clears the selection. Clicking a different one hides the old
        // highlight first: with 0 selected, a click on 2 hides 0 and shows 2.
        if (cur_index == index)
        {
            selectSingleActives[index].Dis();
            cur_index = -1;
        }
        else
        {
            if (cur_index != -1)
            {
                selectSingleActives[cur_index].Dis();
                cur_index = index;
                selectSingleActives[cur_index].On();
            }
            else
            {
                cur_index = index;
                selectSingleActives[cur_index].On();
            }
        }
        if(cur_index==-1)
        {
            // Clearing the selection also clears the stored school.
            GameManager.Instance.playerInfo.kaoyan_school = string.Empty;

        }
        else
        {
            GameManager.Instance.playerInfo.kaoyan_school = schools[cur_index];
        }
    }



    public void Appear()
    {
        // For example, a 考研 score of 420 shows as 分数：420(500).
        grade_text.text = "分数："+ GameManager.Instance.playerInfo.kaoyanScore+ "(500)";
        root.SetActive(true);
        trigger_image.SetActive(true);
    }

    public void DisAppear()
    {
        root.SetActive(false);
        trigger_image.SetActive(false);
    }

    public void Show()
    {
        trigger_image.SetActive(false);
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {
        isShow = true;
        mask.SetActive(true);
        var star = new Vector3(1, 1, 1);
        // The loop exits once either position or scale is within 0.1, so both are snapped after it.
        // A Lerp of 0.4 every 0.02 s leaves 60% of the gap, e.g. 100, 60, 36.
        while (Vector3.Distance(root.transform.localPosition, Vector3.zero) > 0.1f && Vector3.Distance(root.transform.localScale, star) > 0.1f)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, Vector3.zero, 0.4f);
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, star, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localPosition = Vector3.zero;
        root.transform.localScale = star;
        // The button appears only after the panel has settled at the origin.
        button.gameObject.SetActive(true);
    }

    public void Close()
    {
        button.gameObject.SetActive(false);
        trigger_image.SetActive(true);
        StartCoroutine(CloseCor());
    }

    IEnumerator CloseCor()
    {
        mask.SetActive(false);
        var tar = scale;
        // As in ShowCor, this stops once either position or scale is within 0.1, and the lines
        // after it snap both to the stored values. A Lerp of 0.5 halves the gap at each step.
        while (Vector3.Distance(root.transform.localPosition, pos) > 0.1f && Vector3.Distance(root.transform.localScale, tar) > 0.1f)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, pos, 0.5f);
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = scale;
        root.transform.localPosition = pos;
        isShow = false;
    }
}
