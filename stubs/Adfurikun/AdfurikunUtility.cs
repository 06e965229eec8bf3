// Stand-in for the Adfurikun Unity plug-in (banner ads): show/hide print the banner index.
using System;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
    public void showBannerAd(int index) { Console.WriteLine("[ad] banner show " + index); }
    public void hideBannerAd(int index) { Console.WriteLine("[ad] banner hide " + index); }
}
