/*
 * On start, waits one second and then raises the Image material's "_Threshold" from 0.1 to 1 in
 * steps of 0.1 every 0.02 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestMessageActive : MonoBehaviour
{
    Material material;

    private void Start()
    {
        Show();
    }

    public void Show()
    {
        if (material == null)
        {
            material = GetComponent<Image>().material;
        }
        StartCoroutine(ShowCor());
    }


    IEnumerator ShowCor()
    {
        yield return new WaitForSeconds(1);
        float f = 0;
        while (true)
        {
            f += 0.1f;
            material.SetFloat("_Threshold", f);
            // The check comes after SetFloat, so the final value near 1 is applied before the loop
            // ends.
            if (f >= 1)
                break;
            yield return new WaitForSeconds(0.02f);
        }
    }
}
