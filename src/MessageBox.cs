/*
 * Shows dialogue text with a typewriter effect, either as a single message or as every tutorial
 * row that shares a scene, stepping through them as the player taps. The public Show overloads
 * choose the source, the private Show resets state and restarts the coroutines, StartMessage waits
 * out any fade, and Message types one line. Message and OnClickNext share _onSkip: it is false
 * while a line is typing and true once the line is complete. So the first tap finishes the line
 * and the next tap advances or ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Google2u;

public class MessageBox : MonoBehaviour
{
	public Text txtCharacterName;
	public Text txtMessage;
	public Button btnNextArrow;

	int _tutorialIndex = 0;
	bool _onSkip = false;
	string _messageText;
	System.Action _messageFinished;
	System.Action _messageTextStart;
	System.Action _messageTextEnd;

	List<TutorialsRow> tutorialData = new List<TutorialsRow> ();

	void Start ()
	{
		// Ping-pongs a value between 1 and -1 every half second, and ArrowAnimation adds it to the
		// arrow's y on each update, so the arrow bobs up and down.
		iTween.ValueTo (btnNextArrow.gameObject, iTween.Hash (
			"from", 1f, 
			"to", -1f,
			"islocal", true,
			"time", 0.5f,
			"onupdate", "ArrowAnimation",
			"onupdatetarget", gameObject,
			"looptype", iTween.LoopType.pingPong));
	}

	void Show (System.Action messageFinished = null, System.Action messageTextStart = null, System.Action messageTextEnd = null)
	{
		_tutorialIndex = 0;

		_messageFinished = messageFinished;
		_messageTextStart = messageTextStart;
		_messageTextEnd = messageTextEnd;

		btnNextArrow.gameObject.SetActive (false);
		txtMessage.text = string.Empty;

		// Stopping coroutines first cancels any line still being typed from a previous Show.
		StopAllCoroutines ();
		StartCoroutine (StartMessage ());
	}

	public void Show (string message, 
		System.Action messageFinished = null, 
		System.Action messageTextStart = null, 
		System.Action messageTextEnd = null, bool isBoy = true)
	{
		tutorialData = null;
		txtCharacterName.text = "【" + Google2uStringLocalize.GetLocalize (isBoy ? Google2u.Languages.rowIds.SEAL : Google2u.Languages.rowIds.GIRL) + "】";
		_messageText = message;
		Show (messageFinished, messageTextStart, messageTextEnd);
	}

	public void Show (TutorialsRow startTutorial, 
		System.Action messageFinished, 
		System.Action messageTextStart = null, 
		System.Action messageTextEnd = null)
	{
		// Playback starts from the first row of that scene in table order, because the private
		// Show resets the index to 0, not from startTutorial's own position.
		tutorialData = Tutorials.Instance.Rows.FindAll (t => t._Scene == startTutorial._Scene);
		Show (messageFinished, messageTextStart, messageTextEnd);
	}

	void ArrowAnimation (float value)
	{
		var vect = btnNextArrow.transform.localPosition;
		vect.y += value;
		btnNextArrow.transform.localPosition = vect;
	}

	IEnumerator StartMessage ()
	{
		while (FadeManager.IsFading) {
			yield return null;
		}

		StartCoroutine (Message ());
		CoroutineCommon.CallWaitForOneFrame (() => {
			btnNextArrow.gameObject.SetActive (true);
		});
	}

	IEnumerator Message () 
	{
		txtMessage.text = string.Empty;

		if (tutorialData != null && _tutorialIndex < tutorialData.Count) {
			_messageText = Google2uStringLocalize.Text (tutorialData [_tutorialIndex]);

			if (txtCharacterName != null) {
				txtCharacterName.text = string.Format ("【{0}】", Google2uStringLocalize.Name (tutorialData [_tutorialIndex]));
			}
		}
		_messageText = _messageText.Replace ("<name>", SystemManager.SaveData.UserName);
		if (_messageTextStart != null) {
			_messageTextStart ();
		}

		_onSkip = false;
		int messageIndex = 0;
		// Each pass appends one character and waits 0.1 s, so a 30-character line takes about 3 s
		// unless a tap sets _onSkip.
		while (txtMessage.text != _messageText && !_onSkip) {
			SoundManager.PlaySE ("text_key_type", 0f);
			txtMessage.text += _messageText [messageIndex];
			messageIndex += 1;
			yield return new WaitForSeconds (0.1f);
		}
		txtMessage.text = _messageText;
		if (_messageTextEnd != null) {
			_messageTextEnd ();
		}
		_onSkip = true;
	}

	public void OnClickNext () 
	{
		if (tutorialData != null) {
			if (!_onSkip) {
				_onSkip = true;
			} else {
				// With 3 rows, taps at indices 0 and 1 advance, and the tap at index 2 finishes
				// the sequence.
				if (tutorialData.Count == _tutorialIndex + 1) {
					SoundManager.PlaySE ("system_ok", 0f);
					btnNextArrow.gameObject.SetActive (false);
					if (_messageFinished != null) {
						_messageFinished ();
					}
				} else {
					_tutorialIndex += 1;
					SoundManager.PlaySE ("system_ok", 0f);
					StopAllCoroutines ();
					StartCoroutine (Message ());
				}
			}
		} else {
			if (!_onSkip) {
				_onSkip = true;
			} else {
				SoundManager.PlaySE ("system_ok", 0f);
				btnNextArrow.gameObject.SetActive (false);
				if (_messageFinished != null) {
					_messageFinished ();
				}
			}
		}
	}
}
