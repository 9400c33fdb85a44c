/*
 * Computer screen overlay. Show turns on a camera effect, activates the screen and unfolds it
 * vertically. Close folds the screen, stops the effect, closes the scene computer and hides the
 * root. OptionOnClick opens one of three windows and closes the other two. curIndex remembers
 * which window is open, so clicking its option again does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComputerRootActive : MonoBehaviour
{
    /// <summary>
    /// 0 means no window is marked open; Show and CloseWindow reset it.
    /// </summary>
    int curIndex;
    public Image image;
    public GameObject root;
    public Text message;
    public SceneComputerActive sceneComputerActive;
    public GameObject graderoot;
    public Image message_image;
    public Color white;
    public Color black;
    public ComputerMessageWindow computerMessageWindow;
    public ComputerShopWindow computerShopWindow;
    public ComputerNetWindow computerNetWindow;
    public void Show()
    {
        // Reset so that, after reopening, any option click opens its window.
        curIndex = 0;
        graderoot.SetActive(false);
        message_image.gameObject.SetActive(false);
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {
        MonoSingleton<MainCameraManager>.Instance.ShowSubsideEffect();
        root.SetActive(true);
        Vector3 tar = new Vector3(1, 1, 1);
        // The screen starts flat and grows by 40% every 0.02 s until y reaches 0.9, then snaps to
        // full size.
        image.transform.localScale = new Vector3(1, 0, 1);
        FreshScreen();
        while (image.transform.localScale.y < 0.9f)
        {
            image.transform.localScale = Vector3.Lerp(image.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        image.transform.localScale = tar;
    }
    public void Close()
    {
        // A running open animation is stopped, so the two lerps don't fight.
        StopAllCoroutines();
        StartCoroutine(CloseCor());
    }
    IEnumerator CloseCor()
    {
        Vector3 tar = new Vector3(1, 0, 1);
        MonoSingleton<MainCameraManager>.Instance.StopSubSideEffect();
        // Shrinks until y is below 0.1, then snaps flat. The root is hidden only afterwards, so
        // the fold stays visible.
        while (image.transform.localScale.y > 0.1f)
        {
            image.transform.localScale = Vector3.Lerp(image.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        image.transform.localScale = tar;
        sceneComputerActive.Close();
        root.SetActive(false);
    }
    void FreshScreen()
    {
        
    }
    /// <summary>
    /// Each Close below reaches CloseWindow and resets curIndex to 0. OptionOnClick therefore sets
    /// curIndex only after this returns.
    /// </summary>
    public void OpenMessageWindow()
    {
        computerMessageWindow.Open();
        computerNetWindow.Close();
        computerShopWindow.Close();
    }
    public void OpenNetWindow()
    {
        computerNetWindow.Open();
        computerMessageWindow.Close();
        computerShopWindow.Close();
    }
    public void OpenShopWindow()
    {
        computerShopWindow.Open();
        computerMessageWindow.Close();
        computerNetWindow.Close();
    }
    /// <summary>
    /// Runs from every window's Close. Closing the open window on its own therefore lets its option
    /// open it again.
    /// </summary>
    public void CloseWindow()
    {
        curIndex = 0;
    }
    public void ShowGrade()
    {
        StopAllCoroutines();
    }
    public void OptionOnClick(int index)
    {
        // Clicking the option of the window already open is ignored.
        if(curIndex == index)
        {
            return;
        }
        if (index == 1)
        {
            OpenMessageWindow();
            curIndex = index;
        }
        if (index == 2)
        {
            OpenNetWindow();
            curIndex = index;
        }
        if (index == 3)
        {
            OpenShopWindow();
            curIndex = index;
        }
    }
}
