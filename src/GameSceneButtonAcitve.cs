/*
 * OnClick starts a coroutine that only waits 0.02 seconds and then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameSceneButtonAcitve : MonoBehaviour {
    public void OnClick() {
        StartCoroutine(OnClickCor());
    }

    IEnumerator OnClickCor() {
        yield return new WaitForSeconds(0.02f);
    }
}
