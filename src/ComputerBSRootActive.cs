/*
 * Builds a scrolling list of posts of one of two kinds, plus a box for sending a new post. Start
 * records where the first entry sits. Show picks the kind, and ShowBiaobai or ShowShudong loads
 * the strings and stacks each entry below the previous one with interval spacing. The input field
 * goes after the entries, and the content is sized to the total height. SendMessage sends the
 * input through NetManager with a prefix for the kind, clears the box and shows a confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComputerBSRootActive : MonoBehaviour
{
    /// <summary>
    /// Vertical gap, in local units, added above each entry and above the input field.
    /// </summary>
    float interval = 20;
    float start_y;
    float start_x;
    bool isbiaobai;
    public Text send_text;
    public RectTransform content;
    public RectTransform inputField_rts;
    public InputField inputField;
    public ComputerBSSinglerActive[] computerBSSinglerActives;
    public ComputerSendCall computerSendCall;
    private void Start()
    {
        // The first entry's original local position is the top anchor for the stacking.
        start_x = computerBSSinglerActives[0].transform.localPosition.x;
        start_y = computerBSSinglerActives[0].transform.localPosition.y;
    }
    public void Show(bool isBiaobai)
    {
        isbiaobai = isBiaobai;
        gameObject.SetActive(true);
        if (isBiaobai)
        {
            ShowBiaobai();
        }
        else
        {
            ShowShudong();
        }
    }
    void ShowBiaobai()
    {
        isbiaobai = true;
        send_text.text = "发送表白墙...";
        string[] biaobais = SourceManager.LoadBiaobai();
        int i = 0;
        float y = 0;
        // y grows downward. With interval 20 and entries 50 and 30 high, the entries sit at
        // start_y-20 and start_y-90 and the input field at start_y-140; the content height is 140
        // plus the field height.
        Vector3 pos = new Vector3(start_x, 0, 0);
        foreach (var item in computerBSSinglerActives)
        {
            y += interval;
            pos.y = start_y - y;
            item.transform.localPosition = pos;
            // The entry's Show returns its height after resizing, and that height pushes the next
            // entry down. The loaded array needs at least one string per slot.
            y += item.Show("表白" + (i + 1) + "：" + biaobais[i]);
            i++;
        }
        y += interval;
        pos.y = start_y - y;
        inputField_rts.localPosition = pos;
        y += inputField_rts.rect.height;
        content.sizeDelta = new Vector2(content.sizeDelta.x, y);
    }
    void ShowShudong()
    {
        isbiaobai = false;
        send_text.text = "发送树洞...";
        string[] shudongs = SourceManager.LoadShudong();
        int i = 0;
        float y = 0;
        Vector3 pos = Vector3.zero;
        foreach (var item in computerBSSinglerActives)
        {
            y += interval;
            pos.y = start_y - y;
            item.transform.localPosition = pos;
            y += item.Show("树洞" + (i + 1) + "：" + shudongs[i]);
            i++;
        }
        
        y += interval;
        pos.y = start_y - y;
        inputField_rts.localPosition = pos;
        y += inputField_rts.rect.height;

        content.sizeDelta = new Vector2(content.sizeDelta.x, y);
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
    public void SendMessage()
    {
        // An empty input sends nothing and leaves the confirmation hidden.
        if(inputField.text == string.Empty)
        {
            return;
        }
        if (isbiaobai)
        {
            // The kind is sent as a prefix before a "|" separator.
            MonoSingleton<NetManager>.Instance.Send("表白|" + inputField.text);
        }
        else
        {
            MonoSingleton<NetManager>.Instance.Send("树洞|" + inputField.text);
        }
        inputField.text = string.Empty;
        computerSendCall.Show();
    }
}
