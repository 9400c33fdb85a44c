/*
 * Holds one day's timetable as a fixed array of five course slots.
 */
using UnityEngine;

public class DayTableData
{
    public CourseData[] courses;
    public DayTableData()
    {
        // Each of the five slots starts null until a CourseData is assigned.
        courses = new CourseData[5];
    }

}
