using UnityEngine;

/// <summary>
/// Base window that toggles its root; subclasses extend Open and Close.
/// </summary>
public class ComputerWindowActive : MonoBehaviour
{
    public GameObject root;
    public virtual void Open()
    {
        root.SetActive(true);
    }
    public virtual void Close()
    {
        root.SetActive(false);
    }
}
