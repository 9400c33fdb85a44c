/// <summary>
/// Work panel whose Show only defers to the base RootActive behaviour.
/// </summary>
public class WorkRootActive : RootActive
{
	public override void Show()
	{
		base.Show();
	}
}
