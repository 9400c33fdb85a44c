/*
 * Restore stops running coroutines, moves this object back under the character-made root, resets
 * its scale and position, then deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterMirrorRootActive : MonoBehaviour {
    public CharacterMadeRootActive characterMadeRootActive;
    public Transform secondTar;


    public void Restore() {
        StopAllCoroutines();

        //restore
        transform.SetParent(characterMadeRootActive.transform);
        transform.localScale = new Vector3(1, 1, 1);
        transform.localPosition = Vector3.zero;

        gameObject.SetActive(false);
    }

}
