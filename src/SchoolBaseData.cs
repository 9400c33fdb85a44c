using UnityEngine;

public static class SchoolBaseData
{
    /// <summary>
    /// Empty array, so any index into schoolName throws until entries are added.
    /// </summary>
    public static string[] schoolName = new string[] { };
}
