/*
 * Front-menu root. The new, continue and load entries each turn on the shared transit overlay and
 * pass it a callback. New starts the intro show, continue starts play, and load passes nothing.
 * Leaving character creation restores that panel and hides this root.
 */
using UnityEngine;

public class GameUIRootActive : MonoBehaviour
{
	public GameUIBackgroundActive gameUIBackgroundActive;

	public CharacterMadeRootActive characterMadeRootActive;

	public StartShowRootActive startShowRootActive;

	public GameSceneRootActive gameSceneRootActive;

	public void StartNewGame()
	{
		Show(delegate
		{
			startShowRootActive.Show();
		});
	}

	public void ContinueGame()
	{
		Show(delegate
		{
			gameSceneRootActive.StartGame();
		});
	}

	public void LoadGame()
	{
		Show(null);
	}

	public void ExitCharaterMade()
	{
		characterMadeRootActive.Restore();
		gameObject.SetActive(false);
	}

	private void Show(System.Action action)
	{
		MonoSingleton<UIManager>.Instance.gameTransitActive.gameObject.SetActive(true);
		MonoSingleton<UIManager>.Instance.gameTransitActive.Show(1, action);
	}
}
