/*
 * Runs the footer: buttons that open screens, helpers that grey buttons out while tutorial steps
 * run, and a heart meter. Each heart-button tap adds 1, and whenever the result is a multiple of 5
 * a floating heart spawns; tapping that heart adds 5 and raises HeartTap. When the meter reaches
 * 100 it wraps to 0 and raises HeartMeterMaxEvent. A button that matches the current tutorial
 * scene advances the scene, disables buttons, and shows the next tutorial after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Google2u;

public class Footer : MonoBehaviour
{
	[Header ("Footer Menu Buttons")]
	public GameObject btnHeart;

	public List<GameObject> menuButtons;

	#region Heart
	[Header("Heart")]	
	int heartMeter;
	public HeartItem HeartItemPrefab;
	public Image imgHeartMeter;
	public System.Action HeartMeterMaxEvent;
	public System.Action HeartTap;
	#endregion

    /// <summary>
    /// ボタンの入力をコントロールします
    /// </summary>
    /// <param name="isEnable"></param>
    public void EnableButtons(bool isEnable)
    {
        // Disabling greys every Graphic under each button, including icons and labels. Enabling
        // sets them all to white, which replaces any other tint they had.
        menuButtons.ForEach(
            button =>
            {
                button.GetComponent<Button>().enabled = isEnable;
                button.GetComponentsInChildren<Graphic>().ToList().ForEach(
                    graphic =>
                    {
                        graphic.color = (isEnable == false) ? Color.grey : Color.white;
                    });
            });
    }

    /// <summary>
    /// index is a position in menuButtons, and an index outside the list throws. The heart tutorial
    /// passes 2.
    /// </summary>
    public void EnableButton(bool isEnable, int index)
    {
        menuButtons[index].GetComponent<Button>().enabled = isEnable;
        menuButtons[index].GetComponentsInChildren<Graphic>().ToList().ForEach(
            graphic =>
            {
                graphic.color = (isEnable == false) ? Color.grey : Color.white;
            });
    }

	public void OnClickCustomers()
	{
        SoundManager.PlaySE("system_ok");
        DefaultUI.ShowCustomer();
	}

	public void OnClickMenus()
	{
        SoundManager.PlaySE("system_ok");
        DefaultUI.ShowProductMenu();
	}

	public void OnClickItems()
	{
        SoundManager.PlaySE("system_ok");
        if (TutorialManager.GetScene() == TutorialManager.Scene.AppealUpIntro)
        {
            DefaultUI.ResetSpotlightUI(null);
            TutorialManager.NextScene();
            // All footer buttons are greyed out before the next tutorial scene and the Items
            // screen open 0.1 s later.
            EnableButtons(false);
            CoroutineCommon.CallWaitForSeconds(0.1f, () =>
            {
                GameLogic.Instance().ShowTutorial();
                DefaultUI.ShowItems();
            });
        }
        else
        {
            DefaultUI.ShowItems();
        }

	}

    public void OnClickShops()
    {
        SoundManager.PlaySE("system_ok");
        if (TutorialManager.GetScene() == TutorialManager.Scene.Shops)
        {
            DefaultUI.ResetSpotlightUI(null);
            TutorialManager.NextScene();
            EnableButtons(false);
            CoroutineCommon.CallWaitForSeconds(0.1f, () =>
            {
                GameLogic.Instance().ShowTutorial();
                DefaultUI.ShowShop();
            });
        }
        else
        {
            DefaultUI.ShowShop();
        }
    }

	public void OnClickHeart(){
		SoundManager.PlaySE("heart_button");
		// The tap is counted before the check below, so heartMeter already includes it.
		AddHeartMeter(1);


		if(TutorialManager.GetScene()==TutorialManager.Scene.Heart){
			TutorialManager.NextScene();
			EnableButton(false,2);
			CoroutineCommon.CallWaitForSeconds(0.5f,()=>{
				GameLogic.Instance().ShowTutorial();
			});
		}


		// A heart spawns whenever the meter lands on a multiple of 5, and that includes 0 after a
		// wrap: 99 plus a tap gives 100, which wraps to 0 and spawns one. A wrap such as 97 + 5
		// also resets to 0, which shifts which later taps spawn hearts.
		if (heartMeter % 5 == 0)
		{
			HeartItem heart = Instantiate(HeartItemPrefab);
			heart.GetComponent<RectTransform>().SetParent (DefaultUI.MenuCanvas);
						// The heart is placed at a random offset within ±200 x and ±50 y. Its zero
						// scale keeps it invisible until HeartItem.Start sets 0.1 and animates it.
						heart.transform.localPosition = new Vector2 (Random.Range (-200f, 200f), Random.Range (-50f, 50f));
            heart.transform.localScale = Vector3.zero;
            // The callback is assigned right after creation, before the heart's Start runs, so it
            // is in place for any tap.
            heart.selected = () => {
                    SoundManager.PlaySE("heart_get");
					AddHeartMeter (5);
				if (HeartTap != null) HeartTap ();

			};
            if (TutorialManager.GetScene() == TutorialManager.Scene.HeartTap
                && GameObject.Find("HertTapArea") == null)
            {
                DefaultUI.ResetSpotlightUI(null);
                GameObject obj = new GameObject ("HertTapArea", typeof(RectTransform));
                obj.transform.localPosition = Vector3.down * 0.5f;//心を落とす位置に合わせる
                DefaultUI.SpotlightUI(
                    obj,
                    Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.TapTheFloatingHeart), false, true
                );
            }
		}
	}

	public void HeartMeterReset(){
		heartMeter = 0;
		// fillAmount needs float division, because integer heartMeter/100 would give 0 for every
		// value below 100.
		imgHeartMeter.fillAmount = heartMeter / 100.0f;
	}
	void AddHeartMeter(int value){
		heartMeter += value;
		// Any overflow is dropped: 97 + 5 = 102 resets to 0, not 2.
		if (heartMeter >= 100) {
			heartMeter = 0;
			if (HeartMeterMaxEvent != null) {
                SoundManager.PlaySE("heart_get");
                HeartMeterMaxEvent ();
			}
		}
		imgHeartMeter.fillAmount = heartMeter / 100.0f;
	}
}
