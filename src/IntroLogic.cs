/*
 * Plays the intro tutorial as a chain of scenes. Start reads the current tutorial scene, sets up
 * the panels, characters and background for it, and shows that scene's message box. When the
 * message ends, TutorialManager.NextScene moves to the next scene, and most branches call Start
 * again after a delay, so one method steps through the whole sequence. The first-intro branch
 * reloads the intro scene instead. The input-name branch stops at the name field, where
 * OnClickSetName saves the name and continues the chain. The last branch closes the curtain and
 * loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Spine.Unity;

public class IntroLogic : MonoBehaviour {

/// <summary>
/// intro
/// </summary>
[Header("Intro")]
public GameObject panelIntro;
public MessageBox messageBoxIntro;

public SkeletonAnimation	introAnimation;

/// <summary>
/// inputName
/// </summary>
[Header("NameInput")]
public SpriteRenderer spriteBackground;
public SkeletonAnimation	ruiAnimation;
public SkeletonAnimation	boyAnimation;
public Text txtDot;
public Image imgBlack;

public GameObject panelInput;		// インプット画面のルート
public GameObject	inputFrame;
public InputField inputName;

public MessageBox messageBoxInput;						// ボーイと店内

/// <summary>
/// Start this instance.
/// </summary>
	void Start()
	{
		// Most branches call Start again, so each call reads the scene afresh and sets up the view
		// for it.
		TutorialManager.Scene tutorialScene = TutorialManager.GetScene();

		if(tutorialScene == TutorialManager.Scene.Introduction)
		{
			// Introduction shows the boy on a black background with a three-second fade. After his
			// message the curtain closes and Start runs again one second later.
			DefaultUI.CurtainOpen(1.0f);

			panelIntro.SetActive(false);
			panelInput.SetActive(true);

			inputFrame.SetActive(false);	// インプット前は隠す。

			spriteBackground.color = Color.black;
			boyAnimation.gameObject.SetActive(true);
			ruiAnimation.gameObject.SetActive(false);
			messageBoxInput.gameObject.SetActive(false);

			DefaultUI.BlackFadeIn(3, () => {
				messageBoxInput.gameObject.SetActive(true);
				// The third and fourth callbacks switch the speaker between looping talk and wait
				// animations.
				messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
					TutorialManager.NextScene();

					messageBoxInput.gameObject.SetActive(false);
					CoroutineCommon.CallWaitForSeconds(0.5f, () => {
						Action Finish = () => {
							CoroutineCommon.CallWaitForSeconds(1, Start);
						};

						DefaultUI.CurtainClose(1.0f, Finish);
					});
				}, () => {
					boyAnimation.state.SetAnimation(0, "talk", true);
				}, () => {
					boyAnimation.state.SetAnimation(0, "wait", true);
				});
			});
		}
		else if(tutorialScene == TutorialManager.Scene.FirstIntro)
		{
			// FirstIntro uses the intro panel. When its message ends, the scene advances and the
			// intro scene reloads with a one-second fade.
			DefaultUI.CurtainOpen(1.0f);

			panelIntro.SetActive(true);
			panelInput.SetActive(false);

			// スキップ処理の関係でこの段階では非アクティブに
			messageBoxIntro.gameObject.SetActive(false);

			// The message box stays inactive until the five-second fade ends.
			DefaultUI.BlackFadeIn(5, () => {
				messageBoxIntro.gameObject.SetActive(true);
				messageBoxIntro.Show(TutorialManager.GetStartTutorialsRow(), () => {
					TutorialManager.NextScene();
					FadeManager.LoadLevel("intro", 1.0f);
				}, () => {
					introAnimation.state.SetAnimation(0, "talk", true);
				}, () => {
					introAnimation.state.SetAnimation(0, "wait", true);
				});
			});
		}
		else if(tutorialScene == TutorialManager.Scene.BoysGreeting)
		{
			// BoysGreeting shows the boy on a white background and moves on after his message.
			boyAnimation.gameObject.SetActive(true);
			ruiAnimation.gameObject.SetActive(false);
			panelIntro.SetActive(false);
			panelInput.SetActive(true);
			inputFrame.SetActive(false);
			spriteBackground.color = Color.white;

			messageBoxInput.gameObject.SetActive(false);
			CoroutineCommon.CallWaitForSeconds(1, () => {
				messageBoxInput.gameObject.SetActive(true);
				messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
					TutorialManager.NextScene();
					messageBoxInput.gameObject.SetActive(false);
					CoroutineCommon.CallWaitForSeconds(0.5f, () => Start());
				}, () => {
					boyAnimation.state.SetAnimation(0, "talk", true);
				}, () => {
					boyAnimation.state.SetAnimation(0, "wait", true);
				});
			});
		}
		else if(tutorialScene == TutorialManager.Scene.InputName)
		{
			// InputName switches to ruiAnimation. When its message ends, it shows the name field
			// instead of calling Start, and OnClickSetName continues from there.
			boyAnimation.gameObject.SetActive(false);
			ruiAnimation.gameObject.SetActive(true);

			inputFrame.SetActive(false);

			messageBoxInput.gameObject.SetActive(false);
			CoroutineCommon.CallWaitForSeconds(0.5f, () => {
				messageBoxInput.gameObject.SetActive(true);
				messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
					TutorialManager.NextScene();
					messageBoxInput.gameObject.SetActive(false);
					inputFrame.SetActive(true);
				}, () => {
					ruiAnimation.state.SetAnimation(0, "talk", true);
				}, () => {
					ruiAnimation.state.SetAnimation(0, "wait", true);
				});
			});
		}
		else if(tutorialScene == TutorialManager.Scene.OwnerQuestion || tutorialScene == TutorialManager.Scene.OwnerCheer)
		{
			// OwnerQuestion and OwnerCheer hide ruiAnimation and pass no animation callbacks. They
			// keep the panels the earlier scene set up.
			ruiAnimation.gameObject.SetActive(false);
			CoroutineCommon.CallWaitForSeconds(0.5f, () => {
				messageBoxInput.gameObject.SetActive(true);
				messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
					TutorialManager.NextScene();
					messageBoxInput.gameObject.SetActive(false);
					CoroutineCommon.CallWaitForSeconds(0.5f, () => Start());
				});
			});
		}
		else if(tutorialScene == TutorialManager.Scene.RuiAnswer || tutorialScene == TutorialManager.Scene.RuiThankYou)
		{
			// RuiAnswer and RuiThankYou show ruiAnimation again and animate it while the message
			// plays.
			ruiAnimation.gameObject.SetActive(true);
			CoroutineCommon.CallWaitForSeconds(0.5f, () => {
				messageBoxInput.gameObject.SetActive(true);
				messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
					TutorialManager.NextScene();
					messageBoxInput.gameObject.SetActive(false);
					CoroutineCommon.CallWaitForSeconds(0.5f, () => Start());
				}, () => {
					ruiAnimation.state.SetAnimation(0, "talk", true);
				}, () => {
					ruiAnimation.state.SetAnimation(0, "wait", true);
				});
			});
		}
		else if(tutorialScene == TutorialManager.Scene.FirstIntroFinish)
		{
			// FirstIntroFinish shows the boy's final message. One second later the scene advances,
			// the curtain closes, and the game scene loads with the footer and table music on.
			boyAnimation.gameObject.SetActive(true);
			ruiAnimation.gameObject.SetActive(false);
			panelIntro.SetActive(false);
			panelInput.SetActive(true);

			inputFrame.SetActive(false);

			messageBoxInput.gameObject.SetActive(false);
			CoroutineCommon.CallWaitForSeconds(1, () => {
				messageBoxInput.gameObject.SetActive(true);
				// The talk loop starts before Show here, and wait is set only once the message
				// ends.
				boyAnimation.state.SetAnimation(0, "talk", true);
				messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
					boyAnimation.state.SetAnimation(0, "wait", true);
					CoroutineCommon.CallWaitForSeconds(1, () => {
						TutorialManager.NextScene();
						Action Finish = () => {
							DefaultUI.SetActiveFooter(true);
							SoundManager.PlayBGM("table");
							FadeManager.LoadLevel("game", 0.8f);
						};
						DefaultUI.CurtainClose(1.0f, Finish);
					});
				});
			});
		}
	}

/// <summary>
/// Raises the click set name event.
/// </summary>
	public void OnClickSetName()
	{
		SoundManager.PlaySE("system_ok");
		// An empty name is refused by putting the saved user name back into the field. A non-empty
		// name is saved, and the next tutorial message continues the chain through Start.
		if(inputName.text != string.Empty)
		{
			SystemManager.SaveData.UserName = inputName.text;
			inputFrame.SetActive(false);

			messageBoxInput.gameObject.SetActive(true);
			messageBoxInput.Show(TutorialManager.GetStartTutorialsRow(), () => {
				messageBoxInput.gameObject.SetActive(false);
				TutorialManager.NextScene();
				CoroutineCommon.CallWaitForSeconds(0.5f, () => Start());
			}, () => {
				ruiAnimation.state.SetAnimation(0, "talk", true);
			}, () => {
				ruiAnimation.state.SetAnimation(0, "wait", true);
			});
		}
		else
		{
			inputName.text = SystemManager.SaveData.UserName;
		}
	}
}
