/*
 * Declares the ad calls, each taking a string key that picks the placement, for the splash,
 * interstitial, reward video, banner, native banner, native full-screen and native card formats.
 * Every format but splash has a loaded check, a load call and a show call. Banners and the three
 * native formats also have hide calls. Placed formats take a Rect, and native banner and card
 * loads take a width and height.
 */
using UnityEngine;

/// <summary>
/// Ad backend behind MopubWrapper: AndroidWrapper on a device, DefaultWrapper elsewhere.
/// </summary>
public interface IMopubWrapper
{
    void Init(string key);
    void ShowSplashAD(string key);

    bool IsInterstitialLoaded(string key);
    void LoadInterstitial(string key);
    void ShowInterstitial(string key);

    bool IsRewardVideoLoaded(string key);
    void LoadRewardVideo(string key);
    void ShowRewardVideo(string key);

    bool IsNativeBannerLoaded(string key);
    void HideNativeBanner(string key);
    void LoadNativeBanner(string key, int width, int height);
    void ShowNativeBanner(string key, Rect rect);

    bool IsBannerLoaded(string key);
    void LoadBanner(string key);
    void ShowBanner(string key, Rect rect);
    void HideBanner(string key);

    bool IsNativeFullLoaded(string key);
    void LoadNativeFull(string key);
    void HideNativeFull(string key);
    void ShowNativeFull(string key);
    void SetMaxNativeFullClick(int value);

    bool IsNativeCardLoaded(string key);
    void HideNativeCard(string key);
    void ShowNativeCard(string key, Rect rect, Vector2 ImageSize);
    void LoadNativeCard(string key, int width, int height);
}
