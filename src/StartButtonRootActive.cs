/*
 * At start, wires the first two buttons: the first starts a new game and the second calls
 * LoadGame, and each first hides the main menu and plays a sound. Then every button is shown.
 * buttons needs at least two entries.
 */
using UnityEngine;

public class StartButtonRootActive : MonoBehaviour
{
    public MainMenuRootActive mainMenuRootActive;

    public ButtonActive[] buttons;

    Coroutine showButtonsCor;

    private void Start()
    {
        buttons[0].button.onClick.AddListener(() =>
        {
            mainMenuRootActive.DisShow();
            AudioManager.Instance.PlayAudio("按钮");
            GameManager.Instance.StartNewGame();
        });

        buttons[1].button.onClick.AddListener(() =>
        {
            mainMenuRootActive.DisShow();
            AudioManager.Instance.PlayAudio("按钮");
            GameManager.Instance.LoadGame();
        });

        ShowButtons();
    }

    void ShowButtons()
    {
        foreach (var a in buttons)
        {
            a.Show();
        }
    }


}
