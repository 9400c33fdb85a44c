/*
 * Fills the profession slots with the majors of the chosen college and hides the slots that are
 * not used. A college name that matches none of the four leaves the slots as they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfessionActive : MonoBehaviour {
    public ProfessionSingleActive[] professionSingleActives;

    public void Show(string xueyuan) {
        if(xueyuan == "软件学院"){
            Show(new string[] { "软件工程", "信息安全", "网络工程", "计算机及应用" });
        }if (xueyuan == "理学院") {
            Show(new string[] { "应用数学", "应用化学", "物理学" });
        }if (xueyuan == "商学院") {
            Show(new string[] { "经济学", "金融学", "国际经济与贸易" });
        }if (xueyuan == "外国语学院") {
            Show(new string[] { "英语", "日语", "法语" });
        }
    }

    void Show(string[] profesions) {
        int i = 0;
        foreach (var item in profesions) {
            professionSingleActives[i].ShowProfession(item);
            i++;
        }
        // Hides the slots from i through 3. The software college fills all four slots and hides
        // none; the other colleges fill three and hide slot 3.
        for (int j = i; j < 4; j++) {
            professionSingleActives[j].DisShow();
        }
    }
}
