/*
 * Sets one achievement entry's look: unlocked shows its image and tints the text with
 * unlock_color, while locked hides the image and makes the text white.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchieveSingleActive : MonoBehaviour
{
    public Text text;
    public GameObject image;
    public Color unlock_color;

    public void Show(bool isUnLock)
    {
        if (isUnLock)
        {
            image.SetActive(true);
            text.color = unlock_color;
        }else
        {
            image.SetActive(false);
            text.color = Color.white;
        }
    }
}
