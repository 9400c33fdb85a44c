/*
 * Generates random stats for the player and random people for the school: classmates, an
 * instructor and a teacher. PersonGen draws names through NameGen and scales friendliness by the
 * player's looks, so GameManager's playerInfo must be set before any person is made.
 */
using UnityEngine;

public static class CharacterManager
{

    /// <summary>
    /// Inclusive upper bounds for appearance ids by sex; ids start at 1, and callers pass max + 1
    /// because the int Random.Range excludes its upper bound.
    /// </summary>
    private static int cloth_b_id_max = 3;
    private static int cloth_g_id_max = 2;
    private static int hair_b_id_max = 4;
    private static int hair_g_id_max = 2;
    private static int pant_b_id_max = 2;
    private static int pant_g_id_max = 1;
    private static int neck_id_max = 2;
    /// <summary>
    /// The upper bounds are exclusive, so willpower falls in 40..89, looks and speech in 10..99,
    /// and probase in 30..69.
    /// </summary>
    public static void PropertyGen(PlayerInfo playerInfo)
    {
        playerInfo.willpower = Random.Range(40, 90);
        playerInfo.looks = Random.Range(10, 100);
        playerInfo.speech = Random.Range(10, 100);
        playerInfo.abilityData.probase = Random.Range(30, 70);

    }

    public static void TableGen(PlayerInfo playerInfo)
    {
    }

    /// <summary>
    /// Age is 17..19; a sex other than girl or boy leaves name, age and appearance at defaults, but
    /// friendliness is still set.
    /// </summary>
    public static PersonData PersonGen(SexEnum sexEnum)
    {
        PersonData personData = new PersonData();
        if (sexEnum == SexEnum.girl)
        {
            personData.sex = SexEnum.girl;
            personData.name = NameGen.GenName(SexEnum.girl);
            personData.age = Random.Range(17, 20);
            personData.cloth_id = Random.Range(1, cloth_g_id_max + 1);
            personData.hair_id = Random.Range(1, hair_g_id_max + 1);
            personData.pant_id = Random.Range(1, pant_g_id_max + 1);
        }
        else if (sexEnum == SexEnum.boy)
        {
            personData.sex = SexEnum.boy;
            personData.name = NameGen.GenName(SexEnum.boy);
            personData.age = Random.Range(17, 20);
            personData.cloth_id = Random.Range(1, cloth_b_id_max + 1);
            personData.hair_id = Random.Range(1, hair_b_id_max + 1);
            personData.pant_id = Random.Range(1, pant_b_id_max + 1);
        }
        // Looks 70 gives bia 40, so friendliness is 50 + 35..44, that is 85..94; looks 10 gives
        // bia -80, so friendliness is -35..-26, with no clamping.
        int bia = (MonoSingleton<GameManager>.Instance.playerInfo.looks - 50) * 2;
        personData.friendliness = 50 + Random.Range(bia - 5, bia + 5);
        return personData;
    }

    public static ClassmatesData GenClassmates()
    {
        int i = 0;
        // 18..21 classmates; the count is also written to the world data.
        int classmateCount = Random.Range(18, 22);
        MonoSingleton<GameManager>.Instance.worldData.classmate_count = classmateCount;
        ClassmatesData classmatesData = new ClassmatesData(classmateCount);
        for (; i < classmateCount; i++)
        {
            // Boy or girl with equal chance; every entry is then tagged with the classmate label
            // and a normal relation.
            if (Random.Range(0, 2) == 0)
                classmatesData.classmates.Add(CharacterManager.PersonGen(SexEnum.boy));
            else classmatesData.classmates.Add(CharacterManager.PersonGen(SexEnum.girl));
            classmatesData.classmates[i].identity = "同学";
            classmatesData.classmates[i].relation = RelationEnum.normal;
        }
        return classmatesData;
    }

    /// <summary>
    /// Always a boy aged 22 or 23 with zero friendliness; since the sex check always passes,
    /// appearance ids are always drawn.
    /// </summary>
    public static PersonData GenInstructor()
    {
        PersonData personData = new PersonData();
        personData.friendliness = 0;
        personData.relation = RelationEnum.normal;
        personData.identity = "导员";
        personData.age = Random.Range(22, 24);
        personData.name = NameGen.GenName(SexEnum.boy);
        personData.sex = SexEnum.boy;
        if (personData.sex == SexEnum.boy)
        {
            personData.cloth_id = Random.Range(1, cloth_b_id_max + 1);
            personData.hair_id = Random.Range(1, hair_b_id_max + 1);
            personData.pant_id = Random.Range(1, pant_b_id_max + 1);
        }
        return personData;
    }

    /// <summary>
    /// Aged 30..54, either sex with equal chance; appearance ids are never drawn here, so they stay
    /// 0.
    /// </summary>
    public static PersonData GenTeacher()
    {
        PersonData personData = new PersonData();
        personData.friendliness = 0;
        personData.relation = RelationEnum.normal;
        personData.identity = "老师";
        personData.age = Random.Range(30, 55);
        if (Random.Range(0, 2) == 0)
        {
            personData.sex = SexEnum.girl;
            personData.name = NameGen.GenName(SexEnum.girl);
        }
        else
        {
            personData.sex = SexEnum.boy;
            personData.name = NameGen.GenName(SexEnum.boy);
        }
        return personData;
    }

    /// <summary>
    /// Maps each identity value to its label and returns null for any unmatched value.
    /// </summary>
    public static string IdentityEnumToString(IdentityEnum identityEnum)
    {
        if (identityEnum == IdentityEnum.normal)
        {
            return "同学";
        }
        else if (identityEnum == IdentityEnum.instructor)
        {
            return "导员";
        }
        else if (identityEnum == IdentityEnum.monitor)
        {
            return "班长";
        }
        else if (identityEnum == IdentityEnum.roommate)
        {
            return "室友";
        }
        else if (identityEnum == IdentityEnum.shezhang)
        {
            return "社长";
        }
        else if (identityEnum == IdentityEnum.teacher)
        {
            return "老师";
        }
        return null;
    }
}
