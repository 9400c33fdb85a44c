/*
 * Net window that opens the grade panel for option 1 or the job list for option 2. Closing the
 * window also closes both panels before the base close runs.
 */
using UnityEngine;
public class ComputerNetWindow : ComputerWindowActive
{
    /// <summary>
    /// These colours are read by ComputerNetOptionActive.
    /// </summary>
    public Color white;
    public Color black;
    public ComputerGradeActive computerGradeActive;
    public ComputerZhaopinActive computerZhaopinActive;
    /// <summary>
    /// Any other index does nothing.
    /// </summary>
    public void OnClick(int index)
    {
        if(index ==1)
        {
            computerGradeActive.ShowGrade();
        }
        if(index == 2)
        {
            computerZhaopinActive.Show();
        }
        if (index == 3)
        {
            
        }
    }
    public override void Close()
    {
        computerGradeActive.Close();
        computerZhaopinActive.Close();
        base.Close();
    }
}
