/*
 * Moves a pooled enemy left at 500 units per second in local space and returns it to the pool once
 * x drops below -600.
 */
using UnityEngine;

public class RuningEnemyActive : MonoBehaviour
{
    private float speed = 500f;
    private Vector3 speed_vec3;

    private void OnEnable()
    {
        speed_vec3 = new Vector3(speed, 0, 0);
    }

    private void Update()
    {
        transform.localPosition -= speed_vec3 * Time.deltaTime;

        if (transform.localPosition.x < -600)
        {
            MonoSingleton<ObjectPool>.Instance.CollectObj(gameObject);
        }
    }
}
