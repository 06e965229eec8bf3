/*
 * Fills one chat bubble from either a script line or an event line. It picks which of the message,
 * illustration or stamp frames is visible and takes sprites from the already loaded "sprites"
 * asset bundle. Assigning Line or EventLine does all of the layout at once. The row keeps the
 * assigned row so the click handlers can report it, and taps only take effect once the tutorial
 * has finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatItemsRow : MonoBehaviour
{
    public GameObject frameMessage;
    public Image imgIcon;
    public Text txtChat;
    public GameObject frameIllust;
    public Image imgIllust;
    public GameObject frameStamp;
    public Image imgStamp;

    /// <summary>
    /// Called with the stored line when the illustration is tapped; if it is null, the tap only
    /// plays the sound.
    /// </summary>
    public LinesDelegate Selected;

    /// <summary>
    /// Set only by the Line setter, so OnClickIllust passes null when the row was filled through
    /// EventLine alone.
    /// </summary>
    private Google2u.LinesRow _line;
    private Google2u.EventLinesRow _eventLine;

    public Google2u.LinesRow Line
    {
        set
        {
            _line = value;

            string error;
            AssetBundles.LoadedAssetBundle loadedAssetBundle;
            // Image and Stamp switch the frames themselves, while Reply and Send only write text
            // and leave the frames as they already were. Any other type only stores the line.
            switch (_line._MessageType)
            {
                case "Image":
                    frameIllust.SetActive(true);
                    frameMessage.SetActive(false);
                    frameStamp.SetActive(false);
                    // The sprite is replaced only when the bundle is loaded and reports no error;
                    // otherwise imgIllust keeps its previous sprite. For a message value of 12,
                    // the asset path ends in illusts/id_12.png.
                    loadedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out error);
                    if (loadedAssetBundle != null && string.IsNullOrEmpty(error))
                    {
                        imgIllust.sprite = loadedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/illusts/id_" + _line._MessageValue + ".png");
                    }
                    break;
                case "Reply":
                    txtChat.text = Google2uStringLocalize.MessageValue(_line);
                    break;
                case "Send":
                    // Every <name> token in the localized text is replaced with the player's saved
                    // user name.
                    txtChat.text = Google2uStringLocalize.MessageValue(_line).Replace("<name>", SystemManager.SaveData.UserName);
                    break;
                case "Stamp":
                    frameStamp.SetActive(true);
                    frameMessage.SetActive(false);
                    frameIllust.SetActive(false);

                    loadedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out error);
                    if (loadedAssetBundle != null && string.IsNullOrEmpty(error))
                    {
                        imgStamp.sprite = loadedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/stamps/" + _line._MessageValue + ".png");
                    }
                    break;
            }
        }
    }

    public Google2u.EventLinesRow EventLine
    {
        set
        {
            _eventLine = value;

            // Only Reply and Send are handled. Send also reads the customer row keyed "ID_" plus
            // the customer id, so id 3 reads row ID_3, and uses that row's _Object as the icon
            // file name.
            switch (_eventLine._Type)
            {
                case "Reply":
                    txtChat.text = Google2uStringLocalize.Value(_eventLine);
                    return;
                case "Send":
                    txtChat.text = Google2uStringLocalize.Value(_eventLine);
                    var customer = Google2u.Customers.Instance.GetRow("ID_" + _eventLine._CustomerID);
                    string error;
                    var loadedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out error);
                    if (loadedAssetBundle != null && string.IsNullOrEmpty(error))
                    {
                        imgIcon.sprite = loadedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/customers/" + customer._Object + ".png");
                    }
                    return;
            }
        }
    }

    public void OnClickIllust()
    {
        // Taps during the tutorial are ignored entirely, including the sound.
        if (TutorialManager.IsFinished())
        {
            SoundManager.PlaySE("system_ok");
            if (Selected != null)
            {
                Selected(_line);
            }
        }
    }

    public void OnClickStamp()
    {
        if (TutorialManager.IsFinished())
        {
            SoundManager.PlaySE("system_ok");
            // Opens a fixed external web address through the platform's URL handler.
            Application.OpenURL("https://line.me/S/sticker/1215249");
        }
    }
}
