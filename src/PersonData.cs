/*
 * Serializable record of one person as generated by CharacterManager: name, sex, age, appearance
 * ids, friendliness, relation, identity label and chat position.
 */
using UnityEngine;
[System.Serializable]
public class PersonData
{
    public string name;
    public int sid;
    public SexEnum sex;
    public int age;
    public string person_id;
    public int hair_id;
    public int glass_id;
    public int necklace_id;
    public int cloth_id;
    public int pant_id;
    public int friendliness;
    public RelationEnum relation;
    public string identity;
    public int curChat;
}
