/*
 * Exit panel. Show slides the panel in from x 1000. The achievement, zanshang and guanyu buttons
 * play the button sound and open their panels, and the last two slide in from x 500. Leave returns
 * from a running game to the menu, or quits the application when no game is running.
 */
using System.Collections;
using UnityEngine;

public class ExitRoot : MonoBehaviour
{
    public GameObject mask;
    public GameObject root;

    public AchieveRootActive achieveRootActive;

    public GameObject gamescene_root;

    public GameObject zanshang_root;

    public GameObject guanyu_root;

    public UpRootActive upRootActive;

    public EventCardRoot eventCardRoot;

    public void Show()
    {
        StartCoroutine(ShowCor());
    }

    IEnumerator ShowCor()
    {

        mask.SetActive(true);
        root.SetActive(true);
        root.transform.localPosition = new Vector3(1000, 0, 0);

        // Eases 30% per 0.02 s until x is at most 1; from 1000 that takes 20 steps, since
        // 1000·0.7^20 is about 0.8, and then x snaps to 0.
        while(root.transform.localPosition.x>1)
        {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, Vector3.zero,0.3f);
            yield return new WaitForSeconds(0.02f);
        }

        root.transform.localPosition = Vector3.zero;



    }

    public void ToAchieve()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        achieveRootActive.Show();
    }

    public void ToZanShang()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        StartCoroutine(ShowRootCor(zanshang_root));
    }

    public void ToAbout()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        StartCoroutine(ShowRootCor(guanyu_root));
    }

    IEnumerator ShowRootCor(GameObject r)
    {
        r.SetActive(true);
        r.transform.localPosition = new Vector3(500, 0, 0);

        // Same ease from 500 with a 0.1 stop; 500·0.7^n falls to 0.1 or below at n = 24.
        while (r.transform.localPosition.x > 0.1f)
        {
            r.transform.localPosition = Vector3.Lerp(r.transform.localPosition, Vector3.zero, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }

        r.transform.localPosition = Vector3.zero;
    }

    public void CloseZanShang()
    {
        zanshang_root.SetActive(false);
    }
    public void CloseGuanyu()
    {
        guanyu_root.SetActive(false);
    }

    public void Leave()
    {
        // In a game this closes the panel, hides the game scene, closes the event card and top bar
        // immediately without a time step, and clears isGameing; outside a game the application
        // quits.
        if(MonoSingleton<GameManager>.Instance.isGameing)
        {
            MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
            // 回到
            Close();
            gamescene_root.SetActive(false);
            eventCardRoot.CloseIm();
            upRootActive.CloseIm();
            // 重置
            MonoSingleton<GameManager>.Instance.isGameing = false;
        }
        else
        {
            Application.Quit();
        }
    }




    /// <summary>
    /// Hides only the mask and the panel; the zanshang and guanyu roots are closed by their own
    /// methods.
    /// </summary>
    public void Close()
    {
        mask.SetActive(false);
        root.SetActive(false);
    }
}
