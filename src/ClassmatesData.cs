/*
 * Serializable list of classmates; count only presizes the capacity, so the list starts empty.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class ClassmatesData 
{
    public List<PersonData> classmates;

    public ClassmatesData(int count)
    {
        classmates = new List<PersonData>(count);
    }
}
