using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 房间里的电脑: a click opens the computer screen, and the picture stays hidden until the
/// screen has closed.
/// </summary>
public class SceneComputerActive : MonoBehaviour
{
    public ComputerRootActive computerRootActive;
    public Image image;
    public Text text;

    public void OnClick()
    {
        image.gameObject.SetActive(false);
        computerRootActive.Show();
    }

    /// <summary>
    /// Shows the unread message count; 0 hides it.
    /// </summary>
    public void Fresh(int unread)
    {
        text.text = unread.ToString();
        text.gameObject.SetActive(unread > 0);
    }

    public void Close()
    {
        image.gameObject.SetActive(true);
    }
}
