/*
 * One list entry. Show sets the entry's text, resizes its background to the text's preferred
 * height from ContentImmediate, and returns the new height for ComputerBSRootActive to stack by.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComputerBSSinglerActive : MonoBehaviour
{
    public RectTransform image_rect;
    public Text text;
    private RectTransform text_rect;
    public ContentImmediate contentImmediate;
    
    public float Show(string message)
    {
        text.text = message;
        if(text_rect == null)
        {
            text_rect = text.GetComponent<RectTransform>();
        }
        Vector2 size = contentImmediate.GetPreferredSize();
        // The width is kept; only the height follows the text.
        image_rect.sizeDelta = new Vector2(image_rect.rect.width, size.y);
        return image_rect.rect.height;
    }
}
