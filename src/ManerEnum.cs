/// <summary>
/// Each value equals the position of its card in MannerRootActive.mannerSingleAcitves, because
/// class_manner stores that position.
/// </summary>
public enum ManerEnum
{
    manjiao,
    qiuzhi,
    dimoni
}
