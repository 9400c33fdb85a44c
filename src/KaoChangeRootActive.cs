/*
 * Holds an Image reference and exposes StartTest, whose body is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class KaoChangeRootActive : MonoBehaviour
{
    public Image image;
    public void StartTest()
    {
    }
}
