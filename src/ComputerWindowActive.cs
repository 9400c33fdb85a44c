/*
 * Base of the computer windows. Open activates the window, and FreshWindow sets its icon and
 * title. Close tells ComputerRootActive through CloseWindow that the window is gone, then
 * deactivates it. Subclasses extend Open and Close and call base.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 电脑窗口
/// </summary>
public abstract class ComputerWindowActive : MonoBehaviour
{
    // 窗口 icon
    public Text title;
    public Image icon;
    /// <summary>
    /// Must be assigned, because Close calls it without a check.
    /// </summary>
    public ComputerRootActive computerRootActive;

    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void FreshWindow(Sprite sprite, string title)
    {
        icon.sprite = sprite;
        this.title.text = title;
    }
    public virtual void Close()
    {
        computerRootActive.CloseWindow();
        gameObject.SetActive(false);
    }



}
