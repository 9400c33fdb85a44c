/*
 * Serializable job posting: company, post name, ability text and detail, pay, and two weights.
 */
using UnityEngine;

[System.Serializable]
public class PostData
{
    public int id;
    public string companyName;
    public string postName;
    public string ability;
    public string pay;
    public string ability_detail;
    public int weight;
    public float ability_weight;
}
