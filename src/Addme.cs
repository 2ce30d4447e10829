/*
 * Keeps one interstitial ad for the whole game. Start builds the ad from admob_id and requests the
 * first one, and after that each scene load and each Show_Add call requests another. The static me
 * holds whichever instance ran Awake last. The rewarded-video flag changes only in two private
 * handlers.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;

using UnityEngine;
using UnityEngine.SceneManagement;
public class Addme : MonoBehaviour
{
    public bool initialise;


    public static Addme me { get; private set; }
    private void Awake()
    {
        me = this;


        // Every scene load requests a fresh ad; the handler is removed when this object is destroyed.
        SceneManager.sceneLoaded += OnLevelChange;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLevelChange;
    }

    public void OnLevelChange(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Addme OnLevelChange");
        Load_Add();
    }

    void Start()
    {
        Initialize_Addmob();

        Load_Add();
    }

    private GoogleMobileAds.Api.InterstitialAd interstitial;

    public void Initialize_Addmob()
    {
        interstitial = new InterstitialAd(admob_id);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);


        // Load_Add returns early until this is set, so a scene-load event that arrives before
        // Start never touches the still-null interstitial.
        initialise = true;
    }

    public void Initialize_Chartboost()
    {


    }

    public void Initialize_UnityAdds()
    {

    }

    string admob_id = "ca-app-pub-0000000000000000/0000000000";
    string admobVideo = string.Empty;


    private void HandleOnRewardedVideoAdClosed()
    {
        IsRewardedVideoAdReady = false;
    }

    public bool IsRewardedVideoAdReady;

    private void HandleOnRewardedVideoLoaded()
    {

        IsRewardedVideoAdReady = true;
    }


    public void ShowRewardVideo()
    {

    }

    public void Load_Add()
    {
        if (!initialise)
            return;

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }




    public void Show_Add()
    {
        // Shows only an ad that has finished loading; whether it showed or not, Load_Add then
        // requests the next one.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }

        Load_Add();
    }

    void Update()
    {
        
    }
}
