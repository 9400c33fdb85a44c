/// <summary>
/// Members count from 0, so an unset field holds run.
/// </summary>
public enum RuningPlayerEnum
{
    run,
    jump,
    hua
}
