/*
 * Serializable record of an item's gid, name, two prices, image key and detial text.
 */
using UnityEngine;

[System.Serializable]
public class GoodData
{
    public int gid;
    public string name;
    public int price;
    public int adprice;
    public string image_id;
    public string detial;
}
