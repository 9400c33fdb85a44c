/*
 * Runs a three-step pick: school, then college, then major. Show resets the step to 0 and slides
 * in the school list. Options report clicks through SingleOnClick, which keeps a single selection.
 * Each EnSure stores the selected text on the player, clears the selection and slides in the next
 * list; the chosen college tells ProfessionActive which majors to list. After the major is
 * confirmed, a student id is generated, persons are generated, the new-game transition starts, and
 * this panel hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProfessionRootActive : MonoBehaviour {

    public ProfessionSingleActive professionSingleActive;
    public GameObject schoolRoot;
    public GameObject xueyuanRoot;
    public GameObject professionRoot;

    public ProfessionActive professionActive;
    int cur_level;

    public void Show() {
        // A selection left over from an earlier pass is greyed and dropped, so a new run starts
        // with nothing picked.
        if (professionSingleActive != null) {
            professionSingleActive.DisActiva();
            professionSingleActive = null;
        }
        cur_level = 0;
        schoolRoot.SetActive(true);
        xueyuanRoot.SetActive(false);
        professionRoot.SetActive(false);

        gameObject.SetActive(true);

        StartCoroutine(ShowRootCor(schoolRoot));
    }


    /// <summary>
    /// Only one option stays highlighted; the previous one, if another, is greyed before the new
    /// one is stored.
    /// </summary>
    public void SingleOnClick(ProfessionSingleActive p) {
        if (professionSingleActive != null && professionSingleActive != p) {
            professionSingleActive.DisActiva();
        }
        professionSingleActive = p;
    }
    IEnumerator ShowRootCor(GameObject root) {
        // The list starts 1000 units to the right. Each step covers 30% of the remaining distance,
        // so x goes 1000, 700, 490 and so on, and passes below 3 after 17 steps (about 0.34 s). It
        // then snaps to zero.
        root.transform.localPosition = new Vector3(1000f, 0, 0);
        while (root.transform.localPosition.x > 3f) {
            root.transform.localPosition = Vector3.Lerp(root.transform.localPosition, Vector3.zero, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localPosition = Vector3.zero;
    }
    public void EnSure() {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        if (cur_level == 0) {
            // Confirming without a pick does nothing, and the step stays where it is.
            if (professionSingleActive == null) {
                return;
            }
            MonoSingleton<GameManager>.Instance.playerInfo.school_name = professionSingleActive.GetText();
            professionSingleActive.DisActiva();
            cur_level++;
            // The selection is cleared so that the next list needs a fresh click before it can be
            // confirmed.
            professionSingleActive = null;


            schoolRoot.SetActive(false);
            xueyuanRoot.SetActive(true);
            professionRoot.SetActive(false);

            StartCoroutine(ShowRootCor(xueyuanRoot));
        }

        else if (cur_level == 1) {
            if (professionSingleActive == null) {
                return;
            }
            MonoSingleton<GameManager>.Instance.playerInfo.xueyuan_name = professionSingleActive.GetText();
            professionSingleActive.DisActiva();

            cur_level++;

            professionSingleActive = null;
            schoolRoot.SetActive(false);
            xueyuanRoot.SetActive(false);
            professionRoot.gameObject.SetActive(true);
            StartCoroutine(ShowRootCor(professionRoot));
            // The majors come from the college name that was just stored.
            professionActive.Show(MonoSingleton<GameManager>.Instance.playerInfo.xueyuan_name);
        }
        else if (cur_level == 2) {
            if (professionSingleActive == null) {
                return;
            }
            schoolRoot.SetActive(false);
            xueyuanRoot.SetActive(false);
            professionRoot.gameObject.SetActive(false);
            MonoSingleton<GameManager>.Instance.playerInfo.profession = professionSingleActive.GetText();
            // The student id is generated from the world data once the major has been stored.
            MonoSingleton<GameManager>.Instance.playerInfo.sid = MathHelper.XueHaoGen(MonoSingleton<GameManager>.Instance.worldData);

            professionSingleActive.DisActiva();
            // cur_level becomes 3, which no branch handles, so later EnSure calls only play the
            // sound until Show resets the step.
            cur_level++;

            professionSingleActive = null;
            //生成人物列表，sid当成索引进行搜索
            MonoSingleton<GameManager>.Instance.PersonsGen();
            //当人数够了之后，进入游戏中场单位
            MonoSingleton<UIManager>.Instance.GameTransit(true);

            gameObject.SetActive(false);
        }
    }
}
