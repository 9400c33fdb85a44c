using UnityEngine;

/// <summary>
/// Base of the side-menu panels that GameSceneRootActive opens one at a time. Subclasses call
/// base.Show and base.Close; a subclass without its own Close is hidden here.
/// </summary>
public class RootActive : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
