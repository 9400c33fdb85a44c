using UnityEngine;

/// <summary>
/// 下个随机: once no interview is left, the turn goes on with the month's event deck, which
/// closes the turn and changes the month.
/// </summary>
public class RandomRootActive : MonoBehaviour
{
    public EventCardRoot eventCardRoot;

    public void StartRandom()
    {
        eventCardRoot.Show();
    }
}
