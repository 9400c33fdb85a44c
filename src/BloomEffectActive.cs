/*
 * Destroys its GameObject destory_delay_time seconds after Start runs.
 */
using UnityEngine;

public class BloomEffectActive : MonoBehaviour
{
    public float destory_delay_time;

    // Use this for initialization
    void Start()
    {
        Destroy(gameObject, destory_delay_time);
    }

}
