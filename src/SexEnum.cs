/// <summary>
/// Members count from 0, so an unset field holds boy.
/// </summary>
public enum SexEnum
{
    boy,
    girl
}
