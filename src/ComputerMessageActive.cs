/*
 * Message button. Show labels it with the number of messages in worldData. The pointer handlers
 * invert its colours while it is pressed, using the white and black colours defined on
 * ComputerRootActive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ComputerMessageActive : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler
{
    public Text text;
    public Image background;
    public Image icon;
    /// <summary>
    /// Bound to worldData.messageDatas on the first Show and then held, so later counts come from
    /// that same list object.
    /// </summary>
    List<MessageData> messageDatas;
    public ComputerRootActive computerRootActive;
    public void Show()
    {
        if(messageDatas == null)
        {
            messageDatas = MonoSingleton<GameManager>.Instance.worldData.messageDatas;
        }
        // An empty list gets a fixed text; otherwise the count leads the label.
        if(messageDatas.Count == 0)
        {
            text.text = "暂无消息";
        }
        else
        {
            text.text = messageDatas.Count + "条未读消息";
        }
    }
    public void Spread()
    {
        
    }


    #region Event
    /// <summary>
    /// A press shows white on black. Both click and exit restore black on white, so releasing off
    /// the button also resets it.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData e)
    {
        icon.color = computerRootActive.white;
        text.color = computerRootActive.white;
        background.color = computerRootActive.black;
    }
    public virtual void OnPointerClick(PointerEventData e)
    {
        icon.color = computerRootActive.black;
        text.color = computerRootActive.black;
        background.color = computerRootActive.white;
    }
    public virtual void OnPointerExit(PointerEventData e)
    {
        icon.color = computerRootActive.black;
        text.color = computerRootActive.black;
        background.color = computerRootActive.white;
    }
    #endregion
}
