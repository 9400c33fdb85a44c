using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HistoryRootActive : MonoBehaviour {
    public GameObject root;
    public HistorySingleActive[] historySingleActives;
    public GameObject button_right;
    public GameObject button_left;
    int last_index;
    public void Show() {
        button_left.SetActive(false);
        button_right.SetActive(false);

        root.SetActive(true);

        // Slots are filled in order from the saved endings; extra slots are hidden.
        // No endings file yet reads as no endings, as GameEnding treats it.
        List<EndingData> endingDatas = SourceManager.LoadEndingDatas() ?? new List<EndingData>();
        int i = 0;
        bool isShowButton = true;
        foreach (var item in historySingleActives) {
            if (i >= endingDatas.Count) {
                // The right button only shows when every slot is filled, meaning there may be more
                // endings to page through.
                isShowButton = false;
                item.gameObject.SetActive(false);
            }
            else{
                item.gameObject.SetActive(true);
                item.Show(endingDatas[i]);
                i++;
            }
        }
        if (isShowButton) {
            // Records the slot count as the index where the next page would start.
            last_index = historySingleActives.Length;
            button_right.SetActive(true);
        }
    }

    public void Right() {

    }
    public void Left() {

    }
    public void Close() {
        root.SetActive(false);
    }
}
