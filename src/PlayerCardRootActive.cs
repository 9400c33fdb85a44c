/*
 * Show restarts a coroutine that only waits 0.02 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCardRootActive : MonoBehaviour
{
    public void Show()
    {
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }

    IEnumerator ShowCor()
    {
        yield return new WaitForSeconds(0.02f);
    }
}
