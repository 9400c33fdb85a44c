/*
 * Runs the character-creation steps in order. StartCharacterMade slides in the whole panel and
 * shows the sex step, and EnsureSex slides that step out and the name step in. EnsureName slides
 * the name step out, generates properties for GameManager's playerInfo and starts the property
 * step. EnsureProperty asks UIManager to start the game transition. Restore hides the panel parts
 * and resets the sex step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CharacterMadeRootActive : MonoBehaviour
{
    public SexMadeRootActive sexRoot;
    public GameObject nameRoot;
    public CharacterMirrorRootActive characterMirror;
    public PropertyMadeRootActive propertyRoot;
    public Button returnButton;
    public GameObject background;

    public void StartCharacterMade()
    {
        StartCoroutine(AppearCor(this.transform));
        background.SetActive(true);
        sexRoot.gameObject.SetActive(true);
        sexRoot.head.gameObject.SetActive(true);
        returnButton.gameObject.SetActive(true);
    }

    public void EnsureSex()
    {
        StartCoroutine(FadeCor(sexRoot.transform));
        StartNameMade();
    }

    private void StartNameMade()
    {
        StartCoroutine(AppearCor(nameRoot.transform));
    }

    public void EnsureName()
    {
        StartCoroutine(FadeCor(nameRoot.transform));
        StartPropertyMade();
    }

    public void EnsureProperty()
    {
        MonoSingleton<UIManager>.Instance.GameTransit(true);
    }

    public void Restore()
    {
        background.SetActive(false);
        nameRoot.SetActive(false);
        returnButton.gameObject.SetActive(false);
        sexRoot.Restore();
    }

    private void StartPropertyMade()
    {
        CharacterManager.PropertyGen(MonoSingleton<GameManager>.Instance.playerInfo);
        propertyRoot.StartPropertyMade();
    }

    private IEnumerator AppearCor(Transform t)
    {
        t.localPosition = new Vector3(1000, 0, 0);
        t.gameObject.SetActive(true);
        // Each step closes 0.4 of the gap, so from x = 1000 the distance falls below 1 after 14
        // steps (about 0.28 s), and the position is then snapped to 0.
        while (Vector3.Distance(t.localPosition,Vector3.zero)> 1)
        {
            t.localPosition = Vector3.Lerp(t.localPosition, Vector3.zero, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        t.localPosition = Vector3.zero;
    }

    private IEnumerator FadeCor(Transform t)
    {
        Vector3 tar = new Vector3(-1000, 0, 0);
        while (Vector3.Distance(t.localPosition, tar) > 1)
        {
            t.localPosition = Vector3.Lerp(t.localPosition, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        // After sliding off to the left, the panel is hidden and put back at 0, so it is centred
        // if it is activated again without AppearCor.
        t.gameObject.SetActive(false);
        t.localPosition = Vector3.zero;
    }
}
