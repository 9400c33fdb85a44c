/// <summary>
/// Pairs an integer id with an array of text strings and has no constructor.
/// </summary>
public class GatherChoiceData
{
    public string[] text;
    public int id;
}
