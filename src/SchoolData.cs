/*
 * Record of a school's name, xuyuan, professions, level and summer values.
 */
using UnityEngine;

public class SchoolData
{
    public string sname;
    public string xuyuan;
    public string[] professions;
    public string level;
    public int summer_english_level;
    public int summer_gpa;
}
