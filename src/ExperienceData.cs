/*
 * Serializable record pairing a text detail with an integer weight.
 */
using UnityEngine;

[System.Serializable]
public class ExperienceData
{
    public string detail;
    public int weight;
    public ExperienceData(string detail, int weight)
    {
        this.detail = detail;
        this.weight = weight;
    }

    /// <summary>
    /// Parameterless constructor leaves detail null and weight zero.
    /// </summary>
    public ExperienceData()
    {
    }
}
