/*
 * Holds a numeric id, a string paper id and two button strings, all of them set by the
 * constructor.
 */
using UnityEngine;

public class PaperData
{
    public int id;
    public string paper_id;
    public string button1;
    public string button2;

    public PaperData(int id, string paper_id,string button1,string button2)
    {
        this.id = id;
        this.paper_id = paper_id;
        this.button1 = button1;
        this.button2 = button2;
    }
}
