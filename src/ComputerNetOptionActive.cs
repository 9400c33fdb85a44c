/*
 * Option in the net window. A click forwards its index to ComputerNetWindow.OnClick. The pointer
 * handlers swap the window's white and black colours on the icon, text and background. Subclasses
 * override the handlers and call base.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ComputerNetOptionActive : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler
{
    public Text text;
    public Image background;
    public Image icon;
    public ComputerNetWindow computerNetWindow;
    /// <summary>
    /// Set per option; ComputerNetWindow acts only on 1 and 2.
    /// </summary>
    public int index;

    #region Event
    /// <summary>
    /// A press shows black on white; click and exit restore white on black.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData e)
    {
        icon.color = computerNetWindow.black;
        text.color = computerNetWindow.black;
        background.color = computerNetWindow.white;
    }
    public virtual void OnPointerClick(PointerEventData e)
    {
        computerNetWindow.OnClick(index);
        icon.color = computerNetWindow.white;
        text.color = computerNetWindow.white;
        background.color = computerNetWindow.black;
    }
    public virtual void OnPointerExit(PointerEventData e)
    {
        icon.color = computerNetWindow.white;
        text.color = computerNetWindow.white;
        background.color = computerNetWindow.black;
    }
    #endregion
}
