/*
 * Option that shows the post list with isBiaobai true, then runs the base click handling.
 */
using UnityEngine;

public class ComputerBiaobaiActive : ComputerNetOptionActive
{
    public ComputerBSRootActive computerBSRootActive;
    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData e)
    {
        computerBSRootActive.Show(true);
        base.OnPointerClick(e);
    }
}
