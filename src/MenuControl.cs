/*
 * Menu script that restores normal time, shows a banner and, through button calls, loads the
 * slamap scene or opens a store page.
 */
using UnityEngine;
using SDK.Api;

public class MenuControl : MonoBehaviour {
    BannerAdControl bannerAdControl;

    /// <summary>
    /// timeScale is reset so the menu runs at normal speed even if an earlier scene changed it.
    /// </summary>
    void Start() {

            Time.timeScale = 1;
        bannerAdControl = new BannerAdControl ();
        bannerAdControl.showBanner (2);
    }

    public void Play () {
        Application.LoadLevel ("slamap");
        bannerAdControl.hideBanner ();
    }

    public void RAte () {
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.arcadegame");
    }
}
