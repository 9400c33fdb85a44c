/*
 * Holds a day counter for classes and the list of all courses, which starts out empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class TableData
{
    public int courseTime;                     //上课计天数      
    public List<CourseData> allCourses;                 //专业课总集合

    public TableData()
    {
        allCourses = new List<CourseData>();
    }
}
