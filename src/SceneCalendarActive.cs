using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 房间里的日历: shows the month, and a click opens the time panel, whose NextWeek starts the
/// turn. The picture stays hidden until the time panel has closed.
/// </summary>
public class SceneCalendarActive : MonoBehaviour
{
    public TimeRootActive timeRootActive;
    public Image image;
    public Text text;

    public void OnClick()
    {
        image.gameObject.SetActive(false);
        timeRootActive.Show();
    }

    public void FreshMouth(int mouth)
    {
        text.text = mouth + "月";
    }

    public void Close()
    {
        image.gameObject.SetActive(true);
    }
}
