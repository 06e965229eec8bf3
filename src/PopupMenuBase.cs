/*
 * Base for popup menus: Show moves the panel onto the menu canvas, clears old rows under
 * contentsParent, then lets the subclass rebuild them in ShowMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMenuBase : MonoBehaviour
{
	public Transform contentsParent;

	public void Show()
	{
		this.name = GetType ().Name;
		GetComponent<RectTransform> ().SetParent (DefaultUI.MenuCanvas);
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;
		GetComponent<RectTransform> ().sizeDelta = Vector2.zero;

		if (contentsParent != null) {
			//メニューアイテムがある場合は削除する
			foreach (Transform item in contentsParent) {
				// Destroy takes effect at frame end, so removing children inside this loop is
				// allowed.
				Destroy (item.gameObject);
			}
		}
		ShowMenu ();
	}

	protected virtual void ShowMenu()
	{
	}

	public void OnClickClose()
	{
		SoundManager.PlaySE ("system_cancel", 0f);
		DefaultUI.CloseMenus ();
	}
}
