/*
 * Holds a list of strings, created empty with room for five.
 */
using System.Collections.Generic;
using UnityEngine;

public class BiaobaiData 
{
    public List<string> datas;
    public BiaobaiData()
    {
        datas = new List<string>(5);
    }
}
