/*
 * Handles the two admission choices. Index 1 plays a transition, and when it finishes the panel
 * hides, achievement 1 unlocks and a new game starts. Index 2 unlocks achievement 2 and hides the
 * panel at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdmissionRootActive : MonoBehaviour {

    public void Show(){
        gameObject.SetActive(true);
    }

    //选项触发
    public void OnClick(int index) {
        if(index == 1){//报到
            MonoSingleton<UIManager>.Instance.gameTransitActive.Show(1, () => {
                gameObject.SetActive(false);
                MonoSingleton<UIManager>.Instance.achievementRootActive.UnLockAchievement(1);
                MonoSingleton<UIManager>.Instance.gameSceneRootActive.StartNewGame();
            });
        }

        if(index == 2){//退学
            MonoSingleton<UIManager>.Instance.achievementRootActive.UnLockAchievement(2);
            gameObject.SetActive(false);
        }
    }
}
