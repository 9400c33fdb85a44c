/*
 * Lays out one chat bubble. Show sets the text, sizes the bubble image to the text's preferred
 * size plus 20 on each axis (text 200 by 40 gives 220 by 60) and shows the speaker's portrait.
 * HeightCalc returns half the head image's height plus the bubble's height, which ChatRootActive
 * uses to stack bubbles.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatSingleActive : MonoBehaviour
{
    public PersonShowActive personShowActive;
    public RectTransform head_image_rect;
    public RectTransform text_image_rect;
    public ContentImmediate contentImmediate;
    public Text wenben;


    public void Show(string text, PersonData personData)
    {
        wenben.text = text;
        Vector2 size = contentImmediate.GetPreferredSize();
        text_image_rect.sizeDelta = new Vector2(size.x+20, size.y+20);
        personShowActive.Show(personData);
        
    }

    public void Show(string text,PlayerInfo playerInfo)
    {
        wenben.text = text;
        Vector2 size = contentImmediate.GetPreferredSize();
        text_image_rect.sizeDelta = new Vector2(size.x + 20, size.y + 20);
        personShowActive.Show(playerInfo);
    }

    public float HeightCalc()
    {
        return head_image_rect.rect.height / 2 + text_image_rect.rect.height;
    }
}
