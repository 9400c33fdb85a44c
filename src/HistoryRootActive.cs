using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HistoryRootActive : MonoBehaviour {
    public GameObject root;
    public HistorySingleActive[] historySingleActives;
    public GameObject button_right;
    public GameObject button_left;
    int last_index;
    int first_index;
    public void Show() {
        ShowPage(0);
    }
    void ShowPage(int index) {
        first_index = index;
        button_left.SetActive(index > 0);
        button_right.SetActive(false);

        root.SetActive(true);

        // Slots are filled in order from the saved endings; extra slots are hidden.
        // No endings file yet reads as no endings, as GameEnding treats it.
        List<EndingData> endingDatas = SourceManager.LoadEndingDatas() ?? new List<EndingData>();
        int i = index;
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
            // Records the index where the next page would start.
            last_index = i;
            button_right.SetActive(true);
        }
    }

    public void Right() {
        ShowPage(last_index);
    }
    public void Left() {
        ShowPage(first_index - historySingleActives.Length);
    }
    public void Close() {
        root.SetActive(false);
    }
}
