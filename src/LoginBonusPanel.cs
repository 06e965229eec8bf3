/*
 * Shows the seven-day login bonus. Show slides the panel in, fills each day row from the save's
 * current login day, plays the get animation on today's row, and grants today's reward right away:
 * one gem on Diamond days, one event ticket on the others. The close button turns on one second
 * after that animation. Pressing it slides the panel out and then calls the callback that was
 * passed to Show.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Google2u;

public class LoginBonusPanel : MonoBehaviour
{
    [SerializeField] private RectTransform contentsArea;
    [SerializeField] private Button btnClose;
    /// <summary>
    /// Holds one row per day, in order, so index i is day i+1. Unity's serialized value replaces
    /// the list created in the constructor.
    /// </summary>
    [SerializeField] private List<LoginBonusRow> listBonusRows;
    private List<LoginBonusData.Type> loginBonusTypes;
    private Action OnCompletion;

    public LoginBonusPanel()
        : base()
    {

        listBonusRows = new List<LoginBonusRow>(7);
        // Days 4 and 7 give gems and the other days give event tickets; the index is the day minus
        // one.
        loginBonusTypes = new List<LoginBonusData.Type> { LoginBonusData.Type.EventTicket, LoginBonusData.Type.EventTicket, LoginBonusData.Type.EventTicket, LoginBonusData.Type.Diamond, LoginBonusData.Type.EventTicket, LoginBonusData.Type.EventTicket, LoginBonusData.Type.Diamond };
    }

    /// <summary>
    /// ログインボーナス画面を表示
    /// </summary>
    public void Show(System.Action onCompletion)
    {
        OnCompletion = onCompletion;
        this.GetComponent<RectTransform>().SetParent(GameObject.Find("DefaultCanvas").transform);
        // After reparenting, scale and position are reset so the panel sits at the canvas center
        // at unit size.
        this.transform.localScale = Vector3.one;
        this.transform.localPosition = Vector3.zero;
        this.GetComponent<RectTransform>().sizeDelta = Vector2.zero;//キャンバスサイズが可変なので注意
        // The contents start 2000 units up and ease down to y 100 over one second. CloseAnimation
        // sends them back to 2000.
        contentsArea.localPosition = new Vector2(0, 2000);
        iTween.MoveTo(contentsArea.gameObject, iTween.Hash("y", 100, "islocal", true, "time", 1, "easeType", iTween.EaseType.easeOutBack));

        


        listBonusRows.ForEach(
        (row) =>
        {
            // Day 1 is index 0. With CurrentLoginDay 3, days 1 and 2 are marked as got, day 3 is
            // current, and days 4 to 7 are neither.
            int i = listBonusRows.IndexOf(row);
            int day = i + 1;
            listBonusRows[i].Data = new LoginBonusData()
            {
                day = day,
				isGet = SystemManager.SaveData.LoginData.CurrentLoginDay > day,
				isCurrent = SystemManager.SaveData.LoginData.CurrentLoginDay == day,
                type = loginBonusTypes[i]
            };
        });

        // CurrentLoginDay must be between 1 and 7. Outside that range Find returns null and the
        // switch index falls outside loginBonusTypes.
        LoginBonusRow current = listBonusRows.Find(row => row.Data.isCurrent);
        current.PlayGetAnimation(() => { CoroutineCommon.CallWaitForSeconds(1f, CloseStandBy); });
        // For example, day 4 maps to index 3, which is Diamond, so one gem is added before the
        // animation finishes.
        switch (loginBonusTypes[SystemManager.SaveData.LoginData.CurrentLoginDay - 1])
        {
            case LoginBonusData.Type.Diamond:
                SystemManager.SaveData.AddDia(1);
                break;
            case LoginBonusData.Type.EventTicket:
                SystemManager.SaveData.EventTicket++;
                break;
        }
    }

    public void OnClickClose()
    {
        // The button is disabled and its listeners are cleared so a second tap can't start the
        // close animation again.
        btnClose.enabled = false;
        btnClose.onClick = null;
        CloseAnimation();
		SoundManager.PlaySE ("system_ok");

    }

    private void CloseStandBy()
    {
        btnClose.enabled = true;
    }

    /// <summary>
    /// Shrinks the text from 3x to normal size with a punch ease after a one-second wait, then has
    /// iTween call CloseStandBy on this object by name.
    /// </summary>
    private void IllustGetAnimation(Text txtTarget)
    {
        txtTarget.gameObject.SetActive(true);
        txtTarget.transform.localScale = Vector3.one * 3;
        iTween.ScaleTo(txtTarget.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 1, "wait", 1, "oncomplete", "CloseStandBy", "oncompletetarget", gameObject, "easeType", iTween.EaseType.punch));
    }

    private void CloseAnimation()
    {
        // iTween calls OnCompleteCloseAnimation on this object by name once the slide-out
        // finishes, so renaming that method stops the completion callback.
        iTween.MoveTo(contentsArea.gameObject, iTween.Hash("y", 2000, "islocal", true, "time", 1, "oncomplete", "OnCompleteCloseAnimation", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutBack));
    }

    private void OnCompleteCloseAnimation()
    {
        // The callback runs only after the panel is off screen, and the panel object is not
        // destroyed here.
        if (OnCompletion != null)
            OnCompletion();
    }
}
