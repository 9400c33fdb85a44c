using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 房间里的笔记: a click opens the notes panel, and the picture stays hidden until the panel
/// has closed.
/// </summary>
public class SceneBijiActive : MonoBehaviour
{
    public BijiRootActive bijiRootActive;
    public Image image;

    public void OnClick()
    {
        image.gameObject.SetActive(false);
        bijiRootActive.Show();
    }

    public void Close()
    {
        image.gameObject.SetActive(true);
    }
}
