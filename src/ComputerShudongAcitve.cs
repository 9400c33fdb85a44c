/*
 * Clicking this option calls Show(false) on computerBSRootActive, then runs the base click
 * handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ComputerShudongAcitve : ComputerNetOptionActive
{
    public ComputerBSRootActive computerBSRootActive;
    public override void OnPointerClick(PointerEventData e)
    {
        computerBSRootActive.Show(false);
        base.OnPointerClick(e);
    }
}
