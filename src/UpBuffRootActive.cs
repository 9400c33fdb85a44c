/*
 * Fills the buff slots in list order and hides every slot past the last buff. The list must be no
 * longer than the slot array.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpBuffRootActive : MonoBehaviour
{
	public UpBuffSingleActive[] upBuffSingleActives;

	public Color green;

	public Color red;

	public void Fresh(List<BuffData> buffDatas)
	{
		int index = 0;
		foreach (BuffData buffData in buffDatas)
		{
			upBuffSingleActives[index].Show(buffData.buffName, buffData.isDe);
			index++;
		}
		for (int i = index; i < upBuffSingleActives.Length; i++)
		{
			upBuffSingleActives[i].DisShow();
		}
	}
}
