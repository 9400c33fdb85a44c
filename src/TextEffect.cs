/*
 * Caches the attached MeshRenderer in Start; its Update has no body.
 */
using UnityEngine;

public class TextEffect : MonoBehaviour
{
    private MeshRenderer meshRenderer;
    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
    }
    void Update()
    {

    }
}
