/*
 * Stores a delay that defaults to 2 and a last-instance time, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateDelayTime : MonoBehaviour
{
    public float delaytime = 2f;
    public float lastInsTime;


}
