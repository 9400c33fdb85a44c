/*
 * Checks the entered name when it is confirmed. An empty name, or one longer than four characters,
 * shows the red warning and stops. Otherwise the name is stored on the player and the
 * character-made root moves on.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameMadeRootAcitve : MonoBehaviour {
    public CharacterMadeRootActive characterMadeRootActive;
    public InputField nameInput;
    public GameObject red_text;

    private void OnEnable() {
        // Each time the panel opens, the warning is hidden again.
        red_text.SetActive(false);
    }

    public void EnSureName() {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        if (nameInput.text == string.Empty || nameInput.text.Length > 4) {
            red_text.SetActive(true);
            return;
        }
        MonoSingleton<GameManager>.Instance.playerInfo.name = nameInput.text;
        characterMadeRootActive.EnsureName();
    }
}
