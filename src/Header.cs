/*
 * Writes the header labels from save data: money with a yen suffix, the gem count with a piece
 * suffix, and the level through a localized format string. The labels change only when UpdateState
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class Header : MonoBehaviour
{
	public Text txtMoney;
	public Text txtDia;
	public Text txtLevel;

	public void UpdateState()
	{
        txtMoney.text = SystemManager.SaveData.Money.ToString("#,0") + Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Yen);
		txtDia.text = SystemManager.SaveData.Dia.ToString("#,0") + Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Piece);
        txtLevel.text = string.Format(Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.StatusCharmLevelMax), SystemManager.SaveData.AppealLevel);
	}
}
