/*
 * Runs the chat window with one person. Show scales the panel up and then passes the person and
 * this panel to ChatManager.ChatInit. Each AddChat spawns a left or right bubble prefab under
 * content, places it a fixed step below the previous bubble, grows content by the bubble's height
 * and scrolls to the bottom. OnClick echoes the chosen option as the player's bubble and tells
 * ChatManager which index was picked. Close ends the chat and destroys all bubbles once the shrink
 * animation ends; chatSingleActives and chat_height carry layout state between calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PersonRootActive : MonoBehaviour
{
    public Image head;
    public Text nameText;
    public Text option1;
    public Text option2;

    private PersonData curPersonData;

    public GameObject obj_option_1;
    public GameObject obj_option_2;

    public Slider goodFileSlider;

    public GameObject back;

    public GameObject root;

    public PersonShowActive personShowActive;

    public GameObject RightChatPrefeb;
    public GameObject LeftChatPrefeb;
    public RectTransform content;

    public Transform startRight;
    public Transform startLeft;

    /// <summary>
    /// Vertical step between bubbles, measured in Start as the height gap between the startLeft and
    /// startRight markers; with startLeft at y 0 and startRight at y -80 it is 80.
    /// </summary>
    private float interval;
    private float start_y;
    /// <summary>
    /// Bubbles in the order added; the last one is the anchor for placing the next, and CloseCor
    /// destroys them all.
    /// </summary>
    private List<ChatSingleActive> chatSingleActives;

    public ScrollRect scrollRect;
    public Scrollbar scrollbar;

    private bool isShow = false;

    /// <summary>
    /// Running sum of the heights of bubbles added since Show; content is sized from it.
    /// </summary>
    float chat_height = 0;

    /// <summary>
    /// Start must run before the first AddChat, since it creates the list and measures the spacing.
    /// </summary>
    void Start()
    {
        interval = startLeft.transform.localPosition.y - startRight.transform.localPosition.y;
        start_y = startLeft.localPosition.y;
        chatSingleActives = new List<ChatSingleActive>();
    }

    public void Show(PersonData personData)
    {
        // Height starts from zero for each opened chat.
        chat_height = 0;
        isShow = true;
        back.SetActive(true);
        root.SetActive(true);
        curPersonData = personData;

        nameText.text = personData.name;
        personShowActive.Show(personData);

        goodFileSlider.value = personData.friendliness;

        // Stops a running open or close animation so two coroutines never drive the scale at once.
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }

    IEnumerator ShowCor()
    {
        root.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Vector3 tar = new Vector3(1f, 1f, 1f);

        // Lerp toward 1 never reaches it, so the loop ends at 0.99 and root then snaps to 1.
        while (root.transform.localScale.x < 0.99f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);

            yield return new WaitForSeconds(0.02f);
        }

        root.transform.localScale = tar;

        tar = new Vector3(1f, 1f, 1f);
        // ChatManager is only started once the panel has reached full size.
        MonoSingleton<ChatManager>.Instance.ChatInit(curPersonData, this);
    }

    public void FreshOption(string option1, string option2)
    {
        obj_option_1.SetActive(true);
        obj_option_2.SetActive(true);
        this.option1.text = option1;
        this.option2.text = option2;
    }

    /// <summary>
    /// Adds a bubble for curPersonData; the two overloads below do the same layout but take the
    /// name substitution and the bubble's data from the PersonData or PlayerInfo passed in.
    /// </summary>
    public void AddChat(bool isRight, string text)
    {
        PersonData personDara = curPersonData;
        text = ChatMessageExplain(personDara, text);
        GameObject tempChat;
        if (isRight)
        {
            tempChat = Instantiate(RightChatPrefeb, content);

        }
        else
        {
            tempChat = Instantiate(LeftChatPrefeb, content);
        }

        ChatSingleActive chatSingleActive = tempChat.GetComponent<ChatSingleActive>();

        // The first bubble sits at the startRight height on either side; later ones go interval
        // below the last bubble, so with interval 80 and the last at -80 the next lands at -160.
        if (chatSingleActives.Count == 0)
        {
            if (isRight)
            {
                tempChat.transform.localPosition = new Vector3(startRight.localPosition.x, startRight.localPosition.y);
            }
            else
            {
                tempChat.transform.localPosition = new Vector3(startLeft.localPosition.x, startRight.localPosition.y);
            }
        }
        else
        {
            if (isRight)
            {
                tempChat.transform.localPosition = new Vector3(startRight.localPosition.x, chatSingleActives[chatSingleActives.Count - 1].transform.localPosition.y - interval);
            }
            else
            {
                tempChat.transform.localPosition = new Vector3(startLeft.localPosition.x, chatSingleActives[chatSingleActives.Count - 1].transform.localPosition.y - interval);
            }
        }

        RectTransform size = tempChat.GetComponent<RectTransform>();
        // content grows by each bubble's height plus a 10-unit margin, so the ScrollRect has room
        // to reach the newest one.
        chat_height += size.sizeDelta.y;
        content.sizeDelta = new Vector2(content.sizeDelta.x, chat_height+10);
        // The layout is rebuilt before and after moving the scroll to 0, the bottom, so the new
        // content size is applied and the position holds.
        Canvas.ForceUpdateCanvases();

        scrollRect.verticalNormalizedPosition = 0f;
        scrollbar.value = 0;


        Canvas.ForceUpdateCanvases();



        // Added only after placement, so the placement above still measures from the previous
        // bubble.
        chatSingleActives.Add(chatSingleActive);
        chatSingleActive.Show(text, personDara);
    }

    /// <summary>
    /// Same layout as the overload above, for a given person rather than curPersonData.
    /// </summary>
    public void AddChat(bool isRight, PersonData personData, string text)
    {
        text = ChatMessageExplain(personData, text);
        GameObject tempChat;
        if (isRight)
        {
            tempChat = Instantiate(RightChatPrefeb, content);

        }
        else
        {
            tempChat = Instantiate(LeftChatPrefeb, content);
        }

        ChatSingleActive chatSingleActive = tempChat.GetComponent<ChatSingleActive>();

        if (chatSingleActives.Count == 0)
        {
            if (isRight)
            {
                tempChat.transform.localPosition = new Vector3(startRight.localPosition.x, startRight.localPosition.y);
            }
            else
            {
                tempChat.transform.localPosition = new Vector3(startLeft.localPosition.x, startRight.localPosition.y);
            }
        }
        else
        {
            if (isRight)
            {
                tempChat.transform.localPosition = new Vector3(startRight.localPosition.x, chatSingleActives[chatSingleActives.Count - 1].transform.localPosition.y - interval);
            }
            else
            {
                tempChat.transform.localPosition = new Vector3(startLeft.localPosition.x, chatSingleActives[chatSingleActives.Count - 1].transform.localPosition.y - interval);
            }
        }

        RectTransform size = tempChat.GetComponent<RectTransform>();
        chat_height += size.sizeDelta.y;
        content.sizeDelta = new Vector2(content.sizeDelta.x, chat_height+10);
        Canvas.ForceUpdateCanvases();

        scrollRect.verticalNormalizedPosition = 0f;
        scrollbar.value = 0;

        Canvas.ForceUpdateCanvases();

        chatSingleActives.Add(chatSingleActive);
        chatSingleActive.Show(text, personData);
    }

    /// <summary>
    /// Player-side bubble: the player's name is substituted and the bubble is shown with
    /// PlayerInfo.
    /// </summary>
    public void AddChat(bool isRight, PlayerInfo playerInfo, string text)
    {
        text = ChatMessageExplain(playerInfo, text);
        GameObject tempChat;
        if (isRight)
        {
            tempChat = Instantiate(RightChatPrefeb, content);

        }
        else
        {
            tempChat = Instantiate(LeftChatPrefeb, content);
        }

        ChatSingleActive chatSingleActive = tempChat.GetComponent<ChatSingleActive>();

        if (chatSingleActives.Count == 0)
        {
            if (isRight)
            {
                tempChat.transform.localPosition = new Vector3(startRight.localPosition.x, startRight.localPosition.y);
            }
            else
            {
                tempChat.transform.localPosition = new Vector3(startLeft.localPosition.x, startRight.localPosition.y);
            }
        }
        else
        {
            if (isRight)
            {
                tempChat.transform.localPosition = new Vector3(startRight.localPosition.x, chatSingleActives[chatSingleActives.Count - 1].transform.localPosition.y - interval);
            }
            else
            {
                tempChat.transform.localPosition = new Vector3(startLeft.localPosition.x, chatSingleActives[chatSingleActives.Count - 1].transform.localPosition.y - interval);
            }
        }

        RectTransform size = tempChat.GetComponent<RectTransform>();
        chat_height += size.sizeDelta.y;
        content.sizeDelta = new Vector2(content.sizeDelta.x, chat_height+10);
        Canvas.ForceUpdateCanvases();

        scrollRect.verticalNormalizedPosition = 0f;
        scrollbar.value = 0;

        Canvas.ForceUpdateCanvases();

        chatSingleActives.Add(chatSingleActive);
        chatSingleActive.Show(text, playerInfo);
    }

    /// <summary>
    /// Replaces every "n" in the text with the name, so "n" alone becomes just the name.
    /// </summary>
    private string ChatMessageExplain(PlayerInfo playerInfo, string text)
    {
        text = text.Replace("n", playerInfo.name);
        return text;
    }

    private string ChatMessageExplain(PersonData personData, string text)
    {
        text = text.Replace("n", personData.name);
        return text;
    }

    /// <summary>
    /// The bubble is added before ChatContinue so the chosen line appears ahead of what follows;
    /// both option buttons stay hidden until FreshOption shows them again.
    /// </summary>
    public void OnClick(int index)
    {
        if (index == 0)
        {
            AddChat(true, MonoSingleton<GameManager>.Instance.playerInfo, option1.text);
        }
        else
        {
            AddChat(true, MonoSingleton<GameManager>.Instance.playerInfo, option2.text);
        }

        obj_option_1.SetActive(false);
        obj_option_2.SetActive(false);

        MonoSingleton<ChatManager>.Instance.ChatContinue(index);
    }

    /// <summary>
    /// ChatDone is called at once, before the closing animation starts.
    /// </summary>
    public void Close()
    {
        MonoSingleton<ChatManager>.Instance.ChatDone();

        StopAllCoroutines();
        StartCoroutine(CloseCor());
    }

    /// <summary>
    /// Shrinks by 40% of the remaining scale every 0.02 s: from 1 it goes to 0.6, then 0.36, ending
    /// after two steps; only then are bubbles destroyed, the list cleared and the panel hidden.
    /// </summary>
    IEnumerator CloseCor()
    {
        while (root.transform.localScale.x > 0.5f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, Vector3.zero, 0.4f);

            yield return new WaitForSeconds(0.02f);
        }

        foreach (ChatSingleActive chatSingleActive in chatSingleActives)
        {
            Destroy(chatSingleActive.gameObject);
        }
        chatSingleActives.Clear();

        root.transform.localScale = Vector3.zero;

        isShow = false;

        
        back.SetActive(false);
        root.SetActive(false);
    }
}
