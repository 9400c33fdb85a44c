/*
 * Shows an opening text one line at a time, fading each line in and out, and then starts character
 * creation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartShowRootActive : MonoBehaviour
{
    public CharacterMadeRootActive characterMadeRootActive;

    public Text text;

    public void Show()
    {
        StartCoroutine(ShowCor());
    }

    IEnumerator ShowCor()
    {
        var cg_begin = SourceManager.LoadTxt("hell");
        // Each newline-separated line of the "hell" text resource becomes one caption, so an empty
        // line still takes a full fade.
        var ss = cg_begin.Split('\n');
        foreach (var a in ss)
        {
            text.text = a;
            float alpha = 0;
            while (alpha < 1)
            {
                // Steps of 0.1 every 0.02 s fade a line in over about ten steps. The line then
                // holds for 0.5 s and fades out the same way.
                alpha += 0.1f;
                text.color = new Color(1, 1, 1, alpha);
                yield return new WaitForSeconds(0.02f);
            }
            yield return new WaitForSeconds(0.5f);
            while (alpha > 0)
            {
                alpha -= 0.1f;
                text.color = new Color(1, 1, 1, alpha);
                yield return new WaitForSeconds(0.02f);
            }
        }
        // The opening lines lead into character creation.
        characterMadeRootActive.StartCharacterMade();
    }
}
