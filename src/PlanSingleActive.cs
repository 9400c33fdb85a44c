/*
 * One entry in the plan picker: shows a plan's name, holds the plan for PlanChangeRootActive.Add,
 * and toggles its own highlight. OnClick passes its index to the picker before highlighting
 * itself, so the picker can dim the previous entry first; DisShow removes the highlight. AddOrJian
 * sets the four images from the signs of persure_riot, happy_riot, looks_riot and
 * inspiration_riot, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlanSingleActive : MonoBehaviour
{
    public Text nameText;

    public Image background;

    public PlanChangeRootActive planChangeRootActive;

    public Image image1;
    public Image image2;
    public Image image3;
    public Image image4;

    /// <summary>
    /// Must match this entry's position in the picker's planSingleActives, since the picker uses it
    /// as an array index.
    /// </summary>
    public int index;
    /// <summary>
    /// Set by Show and read by PlanChangeRootActive.Add.
    /// </summary>
    public OnePlanData curOnePlanData;
    public void Show(  OnePlanData onePlanData)
    {
        curOnePlanData = onePlanData;
        nameText.text = onePlanData.name;
    }

    /// <summary>
    /// The three tests per value cover every sign, so each image gets exactly one sprite; zero
    /// gives none.
    /// </summary>
    private void AddOrJian(Sprite add,Sprite jian,Sprite none,OnePlanData onePlanData)
    {
        if (onePlanData.persure_riot > 0)
        {
            image1.sprite = add;
        }

        if (onePlanData.persure_riot < 0)
        {
            image1.sprite = jian;
        }

        if (onePlanData.persure_riot == 0)
        {
            image1.sprite = none;
        }

        if (onePlanData.happy_riot > 0)
        {
            image2.sprite = add;
        }

        if (onePlanData.happy_riot < 0)
        {
            image2.sprite = jian;
        }

        if (onePlanData.happy_riot == 0)
        {
            image2.sprite = none;
        }

        if (onePlanData.looks_riot > 0)
        {
            image3.sprite = add;
        }

        if (onePlanData.looks_riot < 0)
        {
            image3.sprite = jian;
        }

        if (onePlanData.looks_riot == 0)
        {
            image3.sprite = none;
        }

        if (onePlanData.inspiration_riot > 0)
        {
            image4.sprite = add;
        }

        if (onePlanData.inspiration_riot < 0)
        {
            image4.sprite = jian;
        }

        if (onePlanData.inspiration_riot == 0)
        {
            image4.sprite = none;
        }
    }

    public void OnClick()
    {
        planChangeRootActive.OnClick(index);
        nameText.color = Color.black;
        // Keeps the colour and only changes alpha; DisShow sets it back to 0 to hide the
        // background.
        background.color = new Color(background.color.r, background.color.g, background.color.b, 100);

    }

    public void DisShow()
    {
        nameText.color = Color.white;
        background.color = new Color(background.color.r, background.color.g, background.color.b, 0);
    }
}
