using UnityEngine;

[System.Serializable]
public class SaveData     
{
    public WorldData worldData;

    public SaveData(WorldData worldData)
    {
        this.worldData = worldData;
    }

    /// <summary>
    /// Leaves worldData null; callers must assign it before use.
    /// </summary>
    public SaveData()
    {
    }
}
