/*
 * Describes one event: its text, option texts and ids, type, ability weight, related person, and
 * job-posting fields.
 */
using UnityEngine;
public class EventData
{
    public int id;
    public string main_text;
    public string[] options;
    public int[] option_ids;
    public EventEnum eventEnum;
    public float ability_weight;     //影响能力，与学校自习相关，工作额外完成度增减
    public PersonData personData;   //对应的人物资料
    //校园招聘三大信息
    public string post_ability; 
    public int post_money;      //薪酬，与登记相关
}
