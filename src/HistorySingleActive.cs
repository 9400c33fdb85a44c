/*
 * Fills one history row from an ending record: name and school joined by two spaces, the points,
 * and the graduation state. It keeps the record so that a click can open the ending screen with
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HistorySingleActive : MonoBehaviour {
    public Text text_name;
    public Text text_score;
    public Text text_biye;
    EndingData endingData;
    public void Show(EndingData endingData) {
        this.endingData = endingData;
        text_name.text = endingData.player_name + "  " + endingData.school_name;
        text_score.text = endingData.points.ToString();
        text_biye.text = endingData.gradute_state;
    }
    //调用结局界面进行查看。
    public void OnClick() {
        MonoSingleton<EndingRootActive>.Instance.Show(endingData);
    }
}
