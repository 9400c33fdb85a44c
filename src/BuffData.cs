/*
 * Serializable pairing of a buff name with the isDe flag, both set by the constructor.
 */
using UnityEngine;

[System.Serializable]
public class BuffData 
{
    public string buffName;
    public bool isDe;

    public BuffData(string buffName,bool isDe)
    {
        this.buffName = buffName;
        this.isDe = isDe;
    }
}
