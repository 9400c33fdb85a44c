/*
 * One option button on the event card. Show writes a coloured bracketed tag in front of the text
 * for option_id 1 to 5 and picks a matching tip; any other id gets no tag and the default tip.
 * Holding the pointer down for one second opens that tip in eventOptionTipActive, and releasing
 * earlier cancels it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EventCardOption : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public Text text;

    public Image image;

    public EventOptionTipActive eventOptionTipActive;

    string tip;
    /// <summary>
    /// Pending hold timer; each press stops the old one first, so at most one is running.
    /// </summary>
    Coroutine coroutineTip;

    public void Show(string optionText, int option_id)
    {
        text.text = string.Empty;
        tip = "无特殊提示";
        if (option_id == 1)
        {
            text.text = "<color=red>(意志力)</color>";
            tip = "<color=red>概率成功,需要进行意志力检定</color>";
        }
        if (option_id == 2)
        {
            text.text = "<color=#66ccff>(演讲)</color>";
            tip = "<color=#66ccff>概率成功,需要进行演讲能力检定</color>";
        }
        if (option_id == 3)
        {
            text.text = "<color=red>(幸运)</color>";
            tip = "<color=red>进行幸运检定,造成不同结果</color>";
        }
        if (option_id == 4)
        {
            text.text = "<color=red>(危险)</color>";
            tip = "<color=red>充满着危险的选择,不过危险也往往伴随着机遇</color>";
        }
        if (option_id == 5)
        {
            text.text = "<color=gray>(弹幕)</color>";
            tip = "<color=gray></color>";
        }

        text.text += optionText;


    }

    public virtual void OnPointerDown(PointerEventData e)
    {
        if (null != coroutineTip)
        {
            StopCoroutine(coroutineTip);
        }
        coroutineTip = StartCoroutine(TipsTiming());
    }

    private IEnumerator TipsTiming()
    {
        yield return new WaitForSeconds(1f);
        eventOptionTipActive.Show(tip);
    }
    public virtual void OnPointerUp(PointerEventData e)
    {
       
        // Release only cancels a pending timer; a tip that is already open stays until its own
        // five-second close or until Close below.
        if(null!=coroutineTip)
        {
            StopCoroutine(coroutineTip);
        }
    }

    /// <summary>
    /// Clears the text, hides the tip and deactivates the button; EventCardRoot calls this on every
    /// option when a choice is made or the round closes.
    /// </summary>
    public void Close()
    {
        text.text = string.Empty;
        eventOptionTipActive.Close();
        gameObject.SetActive(false);
    }

}
