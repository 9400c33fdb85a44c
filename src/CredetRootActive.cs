/*
 * Root panel whose Close also deactivates its GameObject after the base close.
 */
using UnityEngine;

public class CredetRootActive:RootActive

{

    public override void Show()
	{
		base.Show();
	}

	public override void Close()
	{
		base.Close();
		gameObject.SetActive(false);
	}

}
