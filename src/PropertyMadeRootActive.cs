/*
 * Builds the property screen. StartPropertyMade places the panel off-screen, writes four attribute
 * labels from the player info, then glides the person image to its target point and slides the
 * panel in. The arrow buttons cycle through three gifts. Ensure copies looks into the status data,
 * stores the chosen gift, hides the person image and this panel, and opens the profession pick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PropertyMadeRootActive : MonoBehaviour {

    public ProfessionRootActive professionRootActive;
    public Text[] property_texts;
    public Text gift_text;

    public Transform person_trs;
    public Transform point;
    public GameObject person_image;

    static string[] gifts = new string[] { "普通", "游戏", "编程" };

    int cur_index;
    public void StartPropertyMade() {
        // Starting 2000 units to the right lets the second loop slide the panel in after the
        // person has arrived.
        transform.localPosition = new Vector3(2000f, 0, 0);
        gameObject.SetActive(true);
        PlayerInfo playerInfo =  MonoSingleton<GameManager>.Instance.playerInfo;
        property_texts[0].text = "意志力：" +playerInfo.willpower;
        property_texts[1].text = "魅力：" +playerInfo.looks;
        property_texts[2].text = "演讲：" +playerInfo.speech;
        property_texts[3].text = "专业基础：" + playerInfo.abilityData.probase;
        StartCoroutine(StartPropertyMadeCor());
    }
    IEnumerator StartPropertyMadeCor() {
         // Each step closes 30% of the gap. The loop ends once the person is within 0.2 units, and
         // the position then snaps to the point.
         while (Vector3.Distance(person_trs.localPosition, point.localPosition) > 0.2f) {
             person_trs.localPosition = Vector3.Lerp(person_trs.localPosition, point.localPosition, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
         person_trs.localPosition = point.localPosition;
        while (transform.localPosition.x > 0.1f) {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localPosition = Vector3.zero;
    }

    public void ChangeGift(int index) {

        // Index 0 steps back and index 1 steps forward, and both wrap around: back from 0 gives 2,
        // and forward from 2 gives 0. Any other index just shows the current gift again.
        if (index == 0) {
            cur_index--;
            if (cur_index < 0) {
                cur_index = gifts.Length - 1;
            }
        }
        if (index == 1) {
            cur_index++;
            if (cur_index >= gifts.Length) {
                cur_index = 0;
            }
        }
        // cur_index starts at 0 and is not reset when the screen opens, so Ensure without any
        // arrow press stores the first gift.
        gift_text.text = gifts[cur_index];
    }
    public void Restore() {

    }
    public void Ensure() {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");


        MonoSingleton<GameManager>.Instance.playerInfo.statusData.looks = MonoSingleton<GameManager>.Instance.playerInfo.looks;
        MonoSingleton<GameManager>.Instance.playerInfo.gift = gifts[cur_index];

        person_image.SetActive(false);


        gameObject.SetActive(false);
        professionRootActive.Show();
    }
}
