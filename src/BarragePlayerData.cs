/*
 * Holds a barrage-mode player's stats; BarrageSkillData declares no members.
 */
using UnityEngine;

public class BarragePlayerData
{
    public int HP;
    public int atk;
    public float br_interval;
    public int br_HP;
    public int shield_num;
    public int demage_hp;
    public int bullet_level;
    public float time;
    public BarrageSkillData[] barrageSkillData;
    /// <summary>
    /// HP starts at 100 with no damage taken, interval 1 and br_HP 1, the other three come from the
    /// caller, and time and barrageSkillData keep their defaults.
    /// </summary>
    public BarragePlayerData(int atk, int shield_num, int bullet_level)
    {
        this.HP = 100;
        this.demage_hp = 0;
        this.atk = atk;
        this.br_interval = 1f;
        this.br_HP = 1;
        this.shield_num = shield_num;
        this.bullet_level = bullet_level;
    }
}

public class BarrageSkillData
{

}
