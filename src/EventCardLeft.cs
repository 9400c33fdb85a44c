/*
 * Bobs this object up and down forever. Every 0.02 s it moves one unit, rising until count passes
 * 10 and falling until count drops below 1. It therefore swings between its start y and 11 units
 * above, taking 11 steps each way.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
public class EventCardLeft : MonoBehaviour
{

    public void Start()
    {
        StartCoroutine(activeCor());
    }

    private IEnumerator activeCor()
    {
        Vector3 c_v = new Vector3(0, 1, 0);

        bool isUp = true;
        int count = 0;
        while (true)
        {

            if (count > 10)
            {
                isUp = false;
            }
            if (count < 1)
            {
                isUp = true;
            }
            if (isUp)
            {
                count++;
                transform.localPosition += c_v;
            }
            else
            {
                count--;
                transform.localPosition -= c_v;
            }

            yield return new WaitForSeconds(0.02f);
        }


    }
}
