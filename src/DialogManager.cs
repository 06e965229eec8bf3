/*
 * Show places a dialog under the scene's DefaultCanvas, resets its scale, position and size, and
 * records it in the singleton's shared list; Dismiss removes it from that list and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogManager : SingletonMonoBehaviour<DialogManager> {
	public List<GameObject> dialogContainer;
	public GameObject defaultDialogPrefab;

    protected override void Awake()
	{
        base.Awake();
	}

	public static GameObject DefaultDialogPrefab ()
	{
		return Instance.defaultDialogPrefab;
	}
	public static void Show (GameObject dialog = null)
	{
		dialog.GetComponent<RectTransform>().SetParent(GameObject.Find ("DefaultCanvas").transform);
		dialog.transform.localScale = Vector3.one;
		dialog.transform.localPosition = Vector3.zero;
		// A zero sizeDelta makes the dialog's size equal to the area spanned by its anchors.
		dialog.GetComponent<RectTransform> ().sizeDelta = Vector2.zero;
		Instance.dialogContainer.Add (dialog);
	}

	public static void Dismiss(GameObject dialog)
	{
		Instance.dialogContainer.Remove (dialog);
		Destroy (dialog);
	}
}
