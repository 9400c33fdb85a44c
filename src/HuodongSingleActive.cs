/*
 * One toggleable activity button: a click flips its lit state and reports either its label or an
 * empty string to huodongRootActive, which dims any other lit button. On shows the mark image on a
 * red background; Dis hides it and turns the background gray.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuodongSingleActive : MonoBehaviour
{
    public HuodongRootActive huodongRootActive;
    public Text text;
    public Image image;
    public Image background;
    private bool isOn;
    public void Show(string ss)
    {
        gameObject.SetActive(true);
        text.text = ss;
    }
    public void OnClick()
    {
        if (isOn)
        {
            Dis();
            huodongRootActive.OnClick(string.Empty, this);
        }
        else
        {
            On();
            huodongRootActive.OnClick(text.text,this);
        }
    }
    public void Dis()
    {
        isOn = false;
        image.gameObject.SetActive(false);
        background.color = Color.gray;
    }
    public void On()
    {
        isOn = true;
        image.gameObject.SetActive(true);
        background.color = Color.red;
    }
}
