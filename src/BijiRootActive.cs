/*
 * Shows and hides a panel. Biji sets the player's completion from MathHelper.BijiCompletionCalc at
 * level 1 and refreshes the up panel's slider with the new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BijiRootActive : MonoBehaviour {
    public GameObject root;

    public UpRootActive upRootActive;
    public SceneBijiActive sceneBijiActive;
    int level;
    //行为开始
    public void Show() {
        root.SetActive(true);
    }
    public void Close() {
        sceneBijiActive.Close();
        root.SetActive(false);
    }
    public void Biji() {
        level = 1;//基本，教科书
        MonoSingleton<GameManager>.Instance.worldData.playerInfo.abilityData.completion = MathHelper.BijiCompletionCalc(level);
        upRootActive.sliderActive.Fresh(MonoSingleton<GameManager>.Instance.worldData.playerInfo.abilityData.completion);
        // After the calculation, level drops back to 0, and the clamp stops it from going
        // negative.
        level -- ;
        if (level  < 0) {
            level = 0;
        }
    }
}
