using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 反思: end-of-term review. Show fills in the term that has just closed; ShowChuFen and
/// ShowKaoyan add their lines after it. Close is the panel's button.
/// </summary>
public class REventRootActive : MonoBehaviour
{
    public GameObject mask;
    public GameObject root;
    public Text title;
    public Text grade_text;
    public Text chufen_text;
    public Text kaoyan_text;

    public void Show()
    {
        WorldData worldData = MonoSingleton<GameManager>.Instance.worldData;
        // The term has already moved on, so the closed term is term-1, stored at term-2.
        int term = worldData.dateData.term - 1;
        TermGradeData termGradeData = worldData.playerInfo.gradeData.termGradeDatas[term - 1];
        title.text = "第" + term + "学期 反思";
        grade_text.text = "成绩：" + termGradeData.grade + "\n绩点：" + termGradeData.GPA.ToString("0.00") + "\n获得学分：" + termGradeData.credit_ok + "/" + termGradeData.credit;
        chufen_text.gameObject.SetActive(false);
        kaoyan_text.gameObject.SetActive(false);
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }

    IEnumerator ShowCor()
    {
        // The panel grows from half size to full size, snapping once it reaches 0.95.
        root.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        root.SetActive(true);
        mask.SetActive(true);
        Vector3 tar = new Vector3(1, 1, 1);
        while (root.transform.localScale.x < 0.95f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = tar;
    }

    public void ShowChuFen(string chufen)
    {
        chufen_text.text = "处分：" + chufen;
        chufen_text.gameObject.SetActive(true);
    }

    public void ShowKaoyan()
    {
        kaoyan_text.text = "考研：备考中";
        kaoyan_text.gameObject.SetActive(true);
    }

    public void Close()
    {
        StopAllCoroutines();
        StartCoroutine(CloseCor());
    }

    IEnumerator CloseCor()
    {
        Vector3 tar = Vector3.zero;
        while (root.transform.localScale.x > 0.4f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        root.SetActive(false);
        mask.SetActive(false);
    }
}
