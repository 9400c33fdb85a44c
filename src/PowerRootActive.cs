/*
 * Ability summary panel built on RootActive. Show runs the base Show, writes a course completion
 * percentage and the time and level of six skills from the player's abilityData into one text, and
 * slides the panel in from x = 2000 as PaperRoot does. Close runs the base Close and then
 * deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PowerRootActive : RootActive
{
    public Text text;

    public override void Show()
    {
        base.Show();
        StopAllCoroutines();
        StartCoroutine(ShowCor(MonoSingleton<GameManager>.Instance.worldData));

    }

    IEnumerator ShowCor(WorldData worldData)
    {

        transform.localPosition = new Vector3(2000, 0, 0);

        AbilityData abilityData = worldData.playerInfo.abilityData;

        // The text is rebuilt from empty each time, before the slide, so it is already filled as
        // the panel moves in.
        text.text = string.Empty;

        text.text += "课程完成情况：\n";
        text.text += "完成度：" + abilityData.completion + "%\n";
        text.text += "\n";
        text.text += "技能能力：\n";
        text.text += "编程：" + abilityData.code_time + "    LEVEL：" + abilityData.code_level + "\n";
        text.text += "音乐：" + abilityData.music_time + "    LEVEL：" + abilityData.music_level + "\n";
        text.text += "绘画：" + abilityData.draw_time + "    LEVEL：" + abilityData.draw_level + "\n";
        text.text += "游戏：" + abilityData.game_time + "    LEVEL：" + abilityData.game_level + "\n";
        text.text += "视频：" + abilityData.video_time + "    LEVEL：" + abilityData.video_level + "\n";
        text.text += "英语：" + abilityData.english_time + "    LEVEL：" + abilityData.english_level + "\n";


        // Halves the distance every 0.02 s until within 10, then snaps to 0.
        while (transform.localPosition.x > 10)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.5f);

            yield return new WaitForSeconds(0.02f);
        }

        transform.localPosition = Vector3.zero;
    }

    public override void Close()
    {
        base.Close();
        this.gameObject.SetActive(false);
    }

}
