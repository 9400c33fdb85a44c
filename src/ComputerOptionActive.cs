/*
 * Option button of the computer screen. A click passes its index to
 * ComputerRootActive.OptionOnClick, which opens the matching window. The handlers swap the root's
 * white and black colours on the icon, text and background.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ComputerOptionActive : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler
{
    public Text text;
    public Image background;
    public Image icon;
    public ComputerRootActive computerRootActive;
    /// <summary>
    /// 1 opens messages, 2 the net window and 3 the shop; other values are ignored.
    /// </summary>
    public int index;

    #region Event
    /// <summary>
    /// A press shows black on white; click and exit set white on black, the reverse of
    /// ComputerMessageActive.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData e)
    {
        icon.color = computerRootActive.black;
        text.color = computerRootActive.black;
        background.color = computerRootActive.white;
    }
    public virtual void OnPointerClick(PointerEventData e)
    {
        computerRootActive.OptionOnClick(index);
        icon.color = computerRootActive.white;
        text.color = computerRootActive.white;
        background.color = computerRootActive.black;
    }
    public virtual void OnPointerExit(PointerEventData e)
    {
        icon.color = computerRootActive.white;
        text.color = computerRootActive.white;
        background.color = computerRootActive.black;
    }
    #endregion
}
