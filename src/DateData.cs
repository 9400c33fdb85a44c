/*
 * Serializable calendar state; a new game starts on day 1, week 1, term 1, in month 9.
 */
using UnityEngine;
[System.Serializable]
public class DateData 
{
    public int days;    //总天数
    public int weeks;   //总周数
    public int term;      //总学期
    public int mouth;   //几月
    public DateData()
    {
        this.days = 1;
        this.weeks = 1;
        this.term = 1;
        this.mouth = 9;
    }
}
