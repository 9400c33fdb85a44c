/*
 * Runs a gather event as a series of multiple-choice questions taken from a GatherData. Show
 * resets the score and question counter, starts the clock and plays the attendees' entrance, after
 * which Next lays the current question's answers onto the choice buttons. A click comes back
 * through OnClick: the chosen answer is spoken and the counter advances. For the "班长选举" title,
 * BanzhangHandle then adds points, animates the score and calls Next again. When the questions run
 * out, Done hides the panel after 2 s and posts a notice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GatherRootActive : MonoBehaviour
{
    public GameObject background;
    public GameObject root;
    public Text timeText;
    public Text titleText;
    public Slider slider;
    public GatherMessageActive speaker;
    public GatherMessageActive[] persons;
    public GatherChoiceActive[] gatherChoiceActives;
    public GatherTimeActive gatherTimeActive;
    public GatherSliderActive gatherSliderActive;
    public GatherImageActive[] gatherImageActives;
    public PersonShowActive[] personShowActives;
    private GatherData gatherData;
    /// <summary>
    /// Running score fed to gatherSliderActive; reset to 0 on each Show.
    /// </summary>
    private int sa;
    /// <summary>
    /// Index of the current question in gatherData.gatherChoiceDatas; it advances by one per
    /// answer.
    /// </summary>
    private int count;
    private void Start()
    {
    }
    public void Show(GatherData gatherData)
    {
        sa = 0;
        this.gatherData = gatherData;
        titleText.text = gatherData.title;
        background.SetActive(true);
        root.SetActive(true);
        gatherTimeActive.Show();
        count = 0;
        StartCoroutine(showCor());
    }
    IEnumerator showCor()
    {
        // Attendees appear one after another, 0.1 s apart, before the first question is laid out.
        foreach (var item in personShowActives)
        {
            item.appear();
            yield return new WaitForSeconds(0.1f);
        }
        Next();
    }
    private void Next()
    {
        // The earlier question's buttons are hidden first, so none is left with a stale answer.
        foreach (var item in gatherChoiceActives)
        {
            item.gameObject.SetActive(false);
        }
        if(count >= gatherData.gatherChoiceDatas.Length)
        {
            Done();
            return;
        }
        // Answer strings take the buttons in order, so a question can have no more answers than
        // there are gatherChoiceActives.
        int index = 0;
        foreach (var item in gatherData.gatherChoiceDatas[count].text)
        {
            gatherChoiceActives[index].gameObject.SetActive(true);
            gatherChoiceActives[index].Show(item);
            index++;
        }
    }
    public void Done()
    {
        // The notice text is fixed and does not depend on the score.
        StartCoroutine(DoneCor("成为 班长"));
    }
    IEnumerator DoneCor(string ss)
    {
        yield return new WaitForSeconds(2);
        root.SetActive(false);
        background.SetActive(false);
        MonoSingleton<NoticeRootActive>.Instance.Show(ss);
    }
    public void OnClick(int index)
    {
        Handle(index);
    }
    private void Handle(int index)
    {
        // The id and spoken text are read before count++, so both belong to the question just
        // answered.
        int id = gatherData.gatherChoiceDatas[count].id;
        speaker.Show(gatherData.gatherChoiceDatas[count].text[index]);
        count++;
        // Only this title leads to scoring and to the next question, both through BanzhangHandle.
        if (gatherData.title == "班长选举")
        {
            BanzhangHandle(index,id);
        }
    }
    private void BanzhangHandle(int index,int id)
    {
        // Ids 1, 2 and 3 score alike: answer 0 adds 20, answer 1 adds 30, and any other answer
        // adds nothing. Picking answer 1 on all three gives a score of 30, then 60, then 90.
        if (id == 1)
        {
            if (index == 0)
            {
                FreshSa(20);
            }
            if (index == 1)
            {
                FreshSa(30);
            }
        }
        if (id == 2)
        {
            if (index == 0)
            {
                FreshSa(20);
            }
            if (index == 1)
            {
                FreshSa(30);
            }
        }
        if (id == 3)
        {
            if (index == 0)
            {
                FreshSa(20);
            }
            if (index == 1)
            {
                FreshSa(30);
            }
        }
        Next();
    }
    private void FreshSa(int va)
    {
        sa += va;
        // The gain pops up on a randomly chosen floating label. The integer Random.Range excludes
        // its upper bound, so the slot is always an existing index.
        int slot = Random.Range(0, gatherImageActives.Length);
        gatherImageActives[slot].gameObject.SetActive(true);
        gatherImageActives[slot].Show(va.ToString());
        gatherSliderActive.Show(sa);
    }
}
