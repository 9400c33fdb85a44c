/*
 * Shows one conversation as a column of bubble objects added from the top down. AddChat places a
 * bubble for the player on the right or for the current person on the left, grows the content to
 * fit and eases the view to the bottom. FreshOption sets the two reply choices. OnClickOption
 * posts the picked choice and passes its index to ChatManager.ChatContinue. cur_height, the total
 * stack height, is reset only by Close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatRootActive : MonoBehaviour
{

    /// <summary>
    /// Created lazily in several places because StartChat calls ClearChat right after activating
    /// the object, before Start has run.
    /// </summary>
    private List<ChatSingleActive> chatSingleActives;

    public RectTransform content;
    public GameObject LeftChatPrefeb;
    public GameObject RightChatPrefeb;
    public RectTransform startLeft;
    public RectTransform startRight;
    public ScrollRect scrollRect;
    public Scrollbar scrollbar;
    public Text option_1_text;
    public Text option_2_text;
    
    private PersonData personData;
    private PlayerInfo playerInfo;

    private float interval;
    private float start_y;
    /// <summary>
    /// Sum of the bubble heights plus one interval per bubble; the next bubble goes below it.
    /// </summary>
    private float cur_height;

    private Coroutine coroutine_bar;

    // Start is called before the first frame update
    void Start()
    {
        interval = 20;
        start_y = startLeft.localPosition.y;
        if (chatSingleActives == null)
        {
            chatSingleActives = new List<ChatSingleActive>();
        }
    }

    public void StartChat(PersonData personData)
    {
        gameObject.SetActive(true);
        ClearChat();
        this.personData = personData;
        MonoSingleton<ChatManager>.Instance.ChatInit(personData);
    }

    public void AddChat(bool isright,string text)
    {
        if (isright)
        {
            AddChatHandle(playerInfo, text);
        }else
        {
            AddChatHandle(personData, text);
        }
    }

    private void AddChatHandle(PersonData personData,string text)
    {
        GameObject bubble = Instantiate(LeftChatPrefeb,content);
        ChatSingleActive single = bubble.GetComponent<ChatSingleActive>();
        single.Show(text, personData);
        float height = single.HeightCalc();
        // Left bubbles sit one extra interval lower than right ones. With start_y 0 and interval
        // 20, a first left bubble 80 high goes to y = -20, cur_height becomes 100 and the content
        // height 140. A right bubble 60 high added next goes to y = -100, and cur_height becomes
        // 180.
        bubble.transform.localPosition = new Vector3(0, start_y - cur_height - interval, 0);
        cur_height += interval + height;
        Canvas.ForceUpdateCanvases();
        content.sizeDelta = new Vector2(content.sizeDelta.x, cur_height + interval*2);
        // Only one scroll-to-bottom coroutine runs at a time; a new bubble restarts it from the
        // current position.
        if(coroutine_bar!= null)
        {
            StopCoroutine(coroutine_bar);
        }
        coroutine_bar = StartCoroutine(ScrollBar2Zero());
        Canvas.ForceUpdateCanvases();

        if(chatSingleActives == null)
        {
            chatSingleActives = new List<ChatSingleActive>();
        }
        chatSingleActives.Add(single);
    }

    private void AddChatHandle(PlayerInfo playerInfo,string text)
    {
        if(playerInfo == null)
        {
            playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
        }
       
        GameObject bubble = Instantiate(RightChatPrefeb, content);
        ChatSingleActive single = bubble.GetComponent<ChatSingleActive>();
        single.Show(text, playerInfo);
        float height = single.HeightCalc();
        bubble.transform.localPosition = new Vector3(0, start_y - cur_height, 0);
        cur_height += interval + height;
        Canvas.ForceUpdateCanvases();
        content.sizeDelta = new Vector2(content.sizeDelta.x, cur_height + interval *2);
        if (coroutine_bar != null)
        {
            StopCoroutine(coroutine_bar);
        }
        coroutine_bar = StartCoroutine(ScrollBar2Zero());
        Canvas.ForceUpdateCanvases();


        if (chatSingleActives == null)
        {
            chatSingleActives = new List<ChatSingleActive>();
        }
        chatSingleActives.Add(single);
    }

    private IEnumerator ScrollBar2Zero()
    {
        // Each step moves 0.3 of the way to 0, the bottom. From 1 it takes 9 steps to pass 0.05,
        // and the position is then snapped to 0.
        while(scrollRect.verticalNormalizedPosition > 0.05f)
        {
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(scrollRect.verticalNormalizedPosition, 0, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }

        scrollRect.verticalNormalizedPosition = 0;
    }

    public void FreshOption(string text1,string text2)
    {
        option_1_text.text = text1;
        option_2_text.text = text2;
    }

    public void OnClickOption(int index)
    {
        // The placeholder text marks an empty choice, so clicking it does nothing. After a pick
        // both choices are set back to it, so further clicks are ignored until FreshOption
        // supplies new text.
        if(index == 0)
        {
            if(option_1_text.text == "(无对话)")
            {
                return;
            }
            AddChat(true, option_1_text.text);
        }else
        {
            if (option_2_text.text == "(无对话)")
            {
                return;
            }
            AddChat(true, option_2_text.text);
        }
        option_1_text.text = "(无对话)";
        option_2_text.text = "(无对话)";

        MonoSingleton<ChatManager>.Instance.ChatContinue(index);
    }

    public void ClearChat()
    {
        if(chatSingleActives == null)
        {
            chatSingleActives = new List<ChatSingleActive>();
        }
        foreach(ChatSingleActive single in chatSingleActives)
        {
            Destroy(single.gameObject);
        }
        
        chatSingleActives.Clear();
    }


    public void Close()
    {
        cur_height = 0;
        // Stopping coroutines halts any running scroll easing before the object is hidden.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shrinks the chat toward zero until its scale is at most 0.5, clears the bubbles and hides
    /// it, then restores scale 1 so the next activation shows at full size.
    /// </summary>
    private IEnumerator CloseCor()
    {
        
        while (transform.localScale.x > 0.5f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale,Vector3.zero, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }

        ClearChat();

        transform.localScale = Vector3.zero;
        gameObject.SetActive(false);

        transform.localScale = new Vector3(1, 1, 1);
    }
}
