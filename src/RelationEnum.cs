/// <summary>
/// This is the only member, and every field of this type defaults to it.
/// </summary>
public enum RelationEnum
{
    normal
}
