/*
 * Singleton that holds the top-level UI roots and switches between them. StartNewGame and
 * ContinueGame activate the game UI root and forward the call to it. GameTransit shows the
 * transition; when it finishes, a new game restores character making and shows the admission
 * letter, and a continued game starts the game scene. ExitCharacterMade slides the menu in from
 * the left while the game UI moves right, then tells the game UI to leave character making and
 * recentres it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoSingleton<UIManager> {

    //开启新场景和继续场景的转换
    public GameUIRootActive gameUIRootActive;
    public GameObject mainMenuRoot;
    public Transform tar_left;
    public Transform tar_right;
    public GameTransitActive gameTransitActive;
    public GameSceneRootActive gameSceneRootActive;
    public AdmissionRootActive admissionRootActive;//录取通知书
    public AchievementRootActive achievementRootActive;
    //从标题选择后界面转换
    public void StartNewGame() {
        gameUIRootActive.gameObject.SetActive(true);
        gameUIRootActive.StartNewGame();
    }

    public void ContinueGame() {
        gameUIRootActive.gameObject.SetActive(true);
        gameUIRootActive.ContinueGame();
    }
    //角色创建结束之后
    public void ExitCharacterMade() {
        StartCoroutine(ExitCharacterMadeCor());
    }

    public void GameTransit(bool isNew) {
        gameTransitActive.gameObject.SetActive(true);
        if (isNew) {
            gameTransitActive.Show(1, () => {
                gameUIRootActive.characterMadeRootActive.Restore();
                admissionRootActive.Show();
            });
        } else {
            gameTransitActive.Show(1, () => {
                gameSceneRootActive.StartGame();
            });
        }
    }
    //-------------------以下是私有方法-----------------//
    IEnumerator ExitCharacterMadeCor() {
        // The menu jumps to the left target first, so the slide always starts from the same place.
        mainMenuRoot.transform.localPosition = tar_left.localPosition;
        // Only the menu's distance ends the loop. Afterwards the game UI is placed at zero, not at
        // tar_right.
        while (Vector3.Distance(mainMenuRoot.transform.localPosition, Vector3.zero) > 1f) {
            mainMenuRoot.transform.localPosition = Vector3.Lerp(mainMenuRoot.transform.localPosition, Vector3.zero, 0.3f);
            gameUIRootActive.transform.localPosition = Vector3.Lerp(gameUIRootActive.transform.localPosition, tar_right.localPosition, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        mainMenuRoot.transform.localPosition = Vector3.zero;
        gameUIRootActive.ExitCharaterMade();
        gameUIRootActive.transform.localPosition = Vector3.zero;
    }
}
