/*
 * Plays a month-change card. Flip sets the old and new numbers, then FlipCor fades the background
 * in and fades the texts in. It then slides the old number out while the new one rises into place,
 * fades the texts and then the background out, and hides the card. When the old value is 0,
 * reventRootActive.Show is called once the background has faded. Start records mouthText2's
 * position and the background colour that each flip restarts from.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CalendarRootActive : MonoBehaviour
{
    public GameObject root;
    public Image background;
    public Text mainText;
    public Text mouthText1;
    public Text mouthText2;
    public REventRootActive reventRootActive;

    private Color bgColor;
    private Vector3 pos;

    private bool isRevent;
    // Start is called before the first frame update
    void Start()
    {
        pos = mouthText2.transform.localPosition;
        bgColor = background.color;
        
    }


    public void Flip(int beforeV,int afterV)
    {
        // isRevent records whether beforeV was 0, so FlipCor can show reventRootActive at its end.
        if(beforeV == 0)
        {
            isRevent = true;
        }else
        {
            isRevent = false;
        }
        mouthText1.text = beforeV.ToString();
        mouthText2.text = afterV.ToString();
        background.color = bgColor;
        StartCoroutine(FlipCor());
    }

    private IEnumerator FlipCor()
    {
        root.SetActive(true);
        Color tar_bg_color = new Color(bgColor.r, bgColor.g, bgColor.b,1);
        Color tar_bg_color_2 = new Color(bgColor.r, bgColor.g, bgColor.b, 0);

        background.color = tar_bg_color_2;
        while (background.color.a < 0.9f)
        {
            background.color = Color.Lerp(background.color, tar_bg_color,0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        background.color = tar_bg_color;

        Color tar_color = new Color(1, 1, 1, 0);
        mouthText2.color = tar_color;
        // mouthText1's end point mirrors mouthText2's start across y = 0. If pos.y is -60,
        // mouthText2 rises from -60 to 0 while mouthText1 moves toward +60.
        Vector3 tar_vec_1 = new Vector3(pos.x,-pos.y,pos.z);
        Vector3 tar_vec_2 = new Vector3(pos.x, 0, pos.z);
        Color tar_color_2 = new Color(1, 1, 1, 1);
        while (mouthText1.color.a < 0.9f)
        {
            mouthText1.color = Color.Lerp(mouthText1.color, tar_color_2, 0.4f);
            mouthText2.color = Color.Lerp(mouthText1.color, tar_color_2, 0.4f);
            mainText.color = Color.Lerp(mouthText1.color, tar_color_2, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        mouthText1.color = tar_color_2;
        mouthText2.color = tar_color_2;
        mainText.color = tar_color_2;


        // This slide runs only while mouthText2 is below y = -0.1, so it relies on the recorded
        // pos.y being below that. Each step closes a tenth of the gap.
        while (mouthText2.transform.localPosition.y < -0.1f)
        {
            mouthText2.transform.localPosition = Vector3.Lerp(mouthText2.transform.localPosition, tar_vec_2, 0.1f);
            mouthText1.transform.localPosition = Vector3.Lerp(mouthText1.transform.localPosition, tar_vec_1, 0.1f);
            mouthText1.color = Color.Lerp(mouthText1.color, tar_color, 0.15f);
            mouthText2.color = Color.Lerp(mouthText2.color, Color.white, 0.1f);
            yield return new WaitForSeconds(0.02f);
        }

        while (mouthText1.color.a > 0.1f)
        {
            mouthText1.color = Color.Lerp(mouthText1.color, tar_color, 0.3f);
            mouthText2.color = Color.Lerp(mouthText1.color, tar_color, 0.3f);
            mainText.color = Color.Lerp(mouthText1.color, tar_color, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        mouthText1.color = tar_color;
        mouthText2.color = tar_color;
        mainText.color = tar_color;

        while (background.color.a > 0.1f)
        {
            background.color = Color.Lerp(background.color, tar_bg_color_2, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        if (isRevent)
        {
            reventRootActive.Show();
        }
        background.color = tar_bg_color_2;
        root.SetActive(false);
        // Resetting puts mouthText1 at y = 0 and mouthText2 back at pos, which is the layout the
        // next flip starts from.
        mouthText1.transform.localPosition = tar_vec_2;
        mouthText2.transform.localPosition = pos;
    }

}
