/*
 * Holds one club's name, the player's identity and grade in it, and its generated zhuxi and
 * buzhang, each made by CharacterManager.PersonGen with a random sex.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CommunityData 
{
    public string communityName;
    public string playerIdentify;
    public int playerGrade;
    public PersonData zhuxi;    //第一责任人
    public PersonData buzhang;  //第二责任人
    public PersonData[] buyuan;  //部员
    public int power;   //社团硬实力

    public CommunityData(string communityName)
    {
        this.communityName = communityName;
        // The int overload of Random.Range excludes its upper bound, so this yields 0 or 1, an
        // even chance for each sex.
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            this.buzhang = CharacterManager.PersonGen(SexEnum.boy);
        }
        else
        {
            this.buzhang = CharacterManager.PersonGen(SexEnum.girl);
        }
        this.buzhang.identity = "部长";

        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            this.zhuxi = CharacterManager.PersonGen(SexEnum.boy);
        }
        else
        {
            this.zhuxi = CharacterManager.PersonGen(SexEnum.girl);
        }
        this.zhuxi.identity = "主席";
        // buyuan stays null and power stays 0 after construction.
        playerIdentify = "部员";
        playerGrade = 0;
    }

    /// <summary>
    /// Replaces only buzhang, in the same way the constructor makes it; zhuxi and the player's
    /// fields are untouched.
    /// </summary>
    public void FreshBuZhang()
    {
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            this.buzhang = CharacterManager.PersonGen(SexEnum.boy);
        }
        else
        {
            this.buzhang = CharacterManager.PersonGen(SexEnum.girl);
        }
        this.buzhang.identity = "部长";
    }


}
