/// <summary>
/// Pairs a title with the array of its choice entries.
/// </summary>
public class GatherData
{
    public string title;
    public GatherChoiceData[] gatherChoiceDatas;
}
