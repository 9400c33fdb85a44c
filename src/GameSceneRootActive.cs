/*
 * Drives the main game screen: it sets up a new or resumed game, switches between the panels in
 * rootActives, and forwards time steps to timeRootActive. StartNewGame and StartGame both
 * initialise the scene and top bar before showing root. Only StartNewGame posts the opening
 * message and sends the player through the tutorial or straight to manner selection. curIndex
 * records the one open panel and is kept in step by Show and Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneRootActive : MonoBehaviour
{
    public GameObject root;
    public Image characterImage;
    public RootActive[] rootActives;
    public TimeRootActive timeRootActive;
    private WorldData worldData;
    public UpRootActive upRootActive;
    public MannerRootActive mannerRootActive;
    public SceneRootActive sceneRootActive;
    public JiaochenRootActive jiaochenRootActive;
    /// <summary>
    /// -1 means no panel is open; both Show and Close test for it.
    /// </summary>
    private int curIndex = -1;
    public void StartNewGame()
    {
        worldData = MonoSingleton<GameManager>.Instance.worldData;
        sceneRootActive.Init();
        root.SetActive(true);
        upRootActive.Init();
        MonoSingleton<ChatManager>.Instance.ThrowChat();
        worldData.messageDatas.Add(new MessageData("导员", "欢迎大家入学,祝大家能学有所成", "1月"));
        // GetInt returns 0 when the key was never saved, so only the first new game on this device
        // shows the tutorial. The tutorial opens manner selection itself when it finishes.
        if (PlayerPrefs.GetInt("count")==0)
        {
            PlayerPrefs.SetInt("count", 1);
            jiaochenRootActive.Show();
        }
        else
        {
            mannerRootActive.Show();
        }
    }
    /// <summary>
    /// Same setup as StartNewGame, without the chat call, the welcome message or the
    /// tutorial/manner step.
    /// </summary>
    public void StartGame()
    {
        sceneRootActive.Init();
        root.SetActive(true);
        upRootActive.Init();
    }
    /// <summary>
    /// index must be a valid rootActives slot. Asking for the panel that is already open does
    /// nothing; otherwise the open panel is closed before the new one is activated and shown.
    /// </summary>
    public void Show(int index)
    {
        if (curIndex == index)
        {
            return;
        }
        if (curIndex != -1 )
        {
            rootActives[curIndex].Close();
        }
        curIndex = index;
        rootActives[index].gameObject.SetActive(true);
        rootActives[index].Show();
    }
    /// <summary>
    /// Calling this with nothing open does nothing. After closing, the same index can be shown
    /// again because curIndex no longer matches it.
    /// </summary>
    public void Close()
    {
        if (curIndex < 0)
        {
            return;
        }
        rootActives[curIndex].Close();
        curIndex = -1;
    }
    public void TimeGo()
    {
        timeRootActive.TimeGo();
    }
    public void End()
    {        
        root.SetActive(false);
    }
}
