using UnityEngine;

/// <summary>
/// 房间: root holds the props, top is the layer a prop moves to when it zooms in (ToPlanScene),
/// and mask dims the room under it.
/// </summary>
public class SceneRootActive : MonoBehaviour
{
    public GameObject root;
    public GameObject top;
    public GameObject mask;
    public SceneCalendarActive sceneCalendarActive;
    public SceneComputerActive sceneComputerActive;

    /// <summary>
    /// Shows the room with nothing zoomed in, and sets the calendar and the computer from the
    /// current world.
    /// </summary>
    public void Init()
    {
        WorldData worldData = MonoSingleton<GameManager>.Instance.worldData;
        mask.SetActive(false);
        root.SetActive(true);
        sceneCalendarActive.FreshMouth(worldData.dateData.mouth);
        sceneComputerActive.Fresh(worldData.messageDatas.Count);
    }
}
