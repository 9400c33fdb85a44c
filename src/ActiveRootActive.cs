/*
 * Drives a side menu of tab buttons. Show toggles the panel between sliding out to x = 150 and
 * back to x = 0, and isShow flips as each slide starts, so a second click mid-slide reverses it.
 * OnClick restores the previous button's colours, highlights the new one and asks
 * gameSceneRootActive to show that index. Close unhighlights the current button and closes that
 * scene. ActiveButton subclasses only forward to the shared colour logic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActiveRootActive : MonoBehaviour
{
    public GameSceneRootActive gameSceneRootActive;
    public ActiveButton[] activeButtons;
    public Color image_before;
    public Color image_after;
    public Color text_before;
    public Color text_after;
    public TimeRootActive timeRootActive;
    public GameObject root;

    /// <summary>
    /// Index into activeButtons of the highlighted button; it starts at 0, so the first OnClick
    /// resets button 0's colours.
    /// </summary>
    private int CurIndex;
    private bool isShow;
    // Start is called before the first frame update
    void Start()
    {
        CurIndex = 0;
        // The Inspector array is replaced by the ActiveButton children found here, so OnClick
        // indexes follow the children's hierarchy order.
        activeButtons = GetComponentsInChildren<ActiveButton>();
    }

    public void Show()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        // Stopping the slide in progress keeps the two slide coroutines from moving root at the
        // same time.
        StopAllCoroutines();
        if (!isShow)
        {
            StartCoroutine(ShowCor());
        }
        else
        {
            StartCoroutine(DisShowCor());
        }
    }

    private IEnumerator ShowCor()
    {
        isShow = true;
        // Lerp toward 150 never reaches it, so the loop ends within 5 units and the position is
        // then snapped to it.
        Vector3 tar = new Vector3(150, 0, 0);
        while (root.transform.localPosition.x < 145)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localPosition = tar;
    }

    private IEnumerator DisShowCor()
    {
        isShow = false;
        // Mirrors ShowCor: easing half the gap per step toward 0 ends once x is at most 5, then
        // snaps to 0. From 150 the steps are 75, 37.5, 18.75, 9.4 and 4.7, so five steps in all.
        while(root.transform.localPosition.x > 5)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, Vector3.zero, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localPosition = Vector3.zero;
    }

    public void OnClick(int index)
    {
        activeButtons[CurIndex].ClickDone();
        CurIndex = index;
        activeButtons[CurIndex].OnClick();
        gameSceneRootActive.Show(index);
    }

    public void Close()
    {
        activeButtons[CurIndex].ClickDone();
        gameSceneRootActive.Close();
    }
}

/// <summary>
/// Base class for the menu tab buttons. OnClick paints the button with activeRootActive's selected
/// image and text colours, and ClickDone paints it with the unselected ones.
/// </summary>
public abstract class ActiveButton : MonoBehaviour
{
    public ActiveRootActive activeRootActive;
    private Image image;
    private Text text;

    public virtual void OnClick()
    {
        // The Image and the child Text are looked up on the first call and cached. Checking image
        // alone also covers text, because both are set together.
        if(image == null)
        {
            image = this.GetComponent<Image>();
            text = this.GetComponentInChildren<Text>();
        }
        image.color = activeRootActive.image_after;
        text.color = activeRootActive.text_after;
    }

    public virtual void ClickDone()
    {
        if (image == null)
        {
            image = this.GetComponent<Image>();
            text = this.GetComponentInChildren<Text>();
        }
        image.color = activeRootActive.image_before;
        text.color = activeRootActive.text_before;
    }
}

public class ClassmateActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}

public class CreditActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}

public class PersonActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}

public class PlanActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}

public class PowerActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}

public class TableActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}

public class WorkActiveButton : ActiveButton
{
    public override void OnClick()
    {
        base.OnClick();
    }

    public override void ClickDone()
    {
        base.ClickDone();
    }
}
