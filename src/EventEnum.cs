/// <summary>
/// Members count from 0, so an unset field holds normal.
/// </summary>
public enum EventEnum
{
    normal,
    person
}
