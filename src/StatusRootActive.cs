/*
 * Shows the player's four status values on their bars, first clamping happy, pressure, looks and
 * inspiration into 0 to 100.
 */
using UnityEngine;

public class StatusRootActive : MonoBehaviour
{
	public StatusSingleActive happy;

	public StatusSingleActive perssure;

	public StatusSingleActive looks;

	public StatusSingleActive inspiration;

	public void ShowStatus()
	{
		PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.worldData.playerInfo;
		// Clamping writes back into the player's StatusData, so the stored values are corrected as
		// well as the display; happy 130 becomes 100 before its bar is set.
		StatusLimit(playerInfo.statusData);
		happy.ChangeStatus(playerInfo.statusData.happy);
		perssure.ChangeStatus(playerInfo.statusData.perssure);
		looks.ChangeStatus(playerInfo.statusData.looks);
		inspiration.ChangeStatus(playerInfo.statusData.inspiration);
	}

	private void StatusLimit(StatusData statusData)
	{
		if (statusData.happy > 100)
		{
			statusData.happy = 100;
		}
		if (statusData.happy < 0)
		{
			statusData.happy = 0;
		}
		if (statusData.perssure > 100)
		{
			statusData.perssure = 100;
		}
		if (statusData.perssure < 0)
		{
			statusData.perssure = 0;
		}
		if (statusData.inspiration > 100)
		{
			statusData.inspiration = 100;
		}
		if (statusData.inspiration < 0)
		{
			statusData.inspiration = 0;
		}
		if (statusData.looks > 100)
		{
			statusData.looks = 100;
		}
		if (statusData.looks < 0)
		{
			statusData.looks = 0;
		}
	}
}
