/*
 * Shows the scrollable list of people to chat with, using a small pool of row objects instead of
 * one per person. The pool holds one more row than the visible window. Each frame while shown,
 * Update fills the spare row with the person just past the window edge in the scroll direction.
 * Once the content has moved a full row interval, it rotates the pool so the spare row joins the
 * window and the row at the other end becomes the spare. StartChat and Back switch between the
 * list and ChatRootActive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatPersonRootActive : MonoBehaviour
{
    public ChatPersonActive[] chatPersonActives;
    public RectTransform content;
    public Scrollbar scrollbar;
    public GameObject root;
    public GameObject mask;
    public GameObject back_button;
    public ChatRootActive chatRootActive;
    public GameObject personlist;
    public Text title_text;

    /// <summary>
    /// Person indices of the first and last people in the window.
    /// </summary>
    private int cur_up_index;
    private int cur_down_index;

    /// <summary>
    /// Pool indices of the rows showing the top and bottom of the window; free_chat_index is the
    /// spare row.
    /// </summary>
    private int chat_first_index;
    private int chat_last_index;
    private int free_chat_index;

    private float chatPersonHeight;
    private float interval;
    /// <summary>
    /// Content y at the last rotation; both the scroll direction and the one-interval step are
    /// measured from it.
    /// </summary>
    private float content_last_y;

    private List<PersonData> personDatas;

    private Vector3 interval_ve3;

    private bool isShow;
    private bool isInit;
    // Start is called before the first frame update
    void Start()
    {
        isShow = false;
        chatPersonHeight = chatPersonActives[0].GetComponent<RectTransform>().rect.height;
        // interval is the spacing of the first two rows in the scene, so the pool needs at least
        // two rows.
        interval = chatPersonActives[0].transform.localPosition.y - chatPersonActives[1].transform.localPosition.y;
        free_chat_index = chatPersonActives.Length - 1;
        interval_ve3 = new Vector3(0, interval, 0);
        free_chat_index = chatPersonActives.Length - 1;

        chat_first_index = 0;
        chat_last_index = free_chat_index - 1;

        cur_up_index = 0;
        cur_down_index = chatPersonActives.Length - 2;
    }

    private void Update()
    {
        if (!isShow)
        {
            return;
        }
        // Content moving up means scrolling down the list, so the spare row goes below the last
        // row.
        if (content.localPosition.y > content_last_y)
        {
            if (cur_down_index >= personDatas.Count - 1)
            {
                return;
            }
            chatPersonActives[free_chat_index].Fresh(personDatas[cur_down_index + 1]);
            chatPersonActives[free_chat_index].transform.localPosition =  chatPersonActives[chat_last_index].transform.localPosition - interval_ve3;
        }
        else
        {
            if (cur_up_index <= 0)
            {
                return;
            }
            chatPersonActives[free_chat_index].Fresh(personDatas[cur_up_index - 1]);
            chatPersonActives[free_chat_index].transform.localPosition = chatPersonActives[chat_first_index].transform.localPosition + interval_ve3;
        }

        // Example with 6 rows: the start state is first 0, last 4, spare 5 and window 0 to 4.
        // After one interval down, row 5 shows person 5 and becomes last, row 0 becomes the spare,
        // first is 1 and the window is 1 to 5. At most one rotation happens per frame.
        if (Mathf.Abs(content.localPosition.y - content_last_y) > interval)
        {
            if (content.localPosition.y > content_last_y)
            {
                chat_last_index = free_chat_index;
                free_chat_index = chat_first_index;
                chat_first_index++;
                if (chat_first_index >= chatPersonActives.Length)
                {
                    chat_first_index = 0;
                }
                cur_down_index++;
                cur_up_index++;
                content_last_y += interval_ve3.y;
            }
            else
            {
                chat_first_index = free_chat_index;
                free_chat_index = chat_last_index;
                chat_last_index--;
                if(chat_last_index < 0)
                {
                    chat_last_index = chatPersonActives.Length - 1;
                }
                cur_down_index--;
                cur_up_index--;
                content_last_y -= interval_ve3.y;
            }
        }
    }

    public void Show()
    {
        mask.SetActive(true);
        root.SetActive(true);
        back_button.SetActive(false);
        isShow = true;
        Fresh();
        // A new or loaded game brings a new person list, whose rows are filled afresh.
        isInit = isInit && personDatas == MonoSingleton<GameManager>.Instance.worldData.personDatas;
        personDatas = MonoSingleton<GameManager>.Instance.worldData.personDatas;
        // For example, 10 people with rows 100 high spaced 110 apart give 100 + 110 * 10 = 1200.
        float content_height = chatPersonHeight + interval * personDatas.Count;
        content.sizeDelta = new Vector2(content.sizeDelta.x, content_height);
        if (!isInit)
        {
            isInit = true;
            for (int i = cur_up_index; i <= cur_down_index && i < personDatas.Count; i++)
            {
                chatPersonActives[i].Fresh(personDatas[i]);
            }
            // Value 1 puts the view at the top, and the content y there becomes the baseline for
            // Update.
            scrollbar.value = 1;
            content_last_y = content.localPosition.y;
        }
        
    }

    public void Close()
    {
        isShow = false;
        Back();
        mask.SetActive(false);
        root.SetActive(false);
    }

    public void StartChat(PersonData personData)
    {
        back_button.SetActive(true);
        title_text.text = personData.name;
        personlist.SetActive(false);
        chatRootActive.StartChat(personData);
    }

    public void Back()
    {
        back_button.SetActive(false);
        personlist.SetActive(true);
        title_text.text = "消 息";
        chatRootActive.ClearChat();
        MonoSingleton<ChatManager>.Instance.ChatDone();
        chatRootActive.Close();
    }

    public void Fresh()
    {
        foreach(ChatPersonActive t in chatPersonActives)
        {
            t.Fresh();
        }
    }
}
