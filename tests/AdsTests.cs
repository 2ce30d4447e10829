/*
 * Tests for the ad, cross-promo and menu-link scripts, each run on the Play host. They cover an
 * interstitial shown twice, the promo banner fed by a WebStandIn that the WWW stub reaches through
 * UNITY_WEB_HOST, the same banner with no server, and the six menu links counted through
 * Application.openedURLs. Dispose undoes whatever web setup a test made.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using WebServices;
using Xunit;

public class AdsTests : Play
{
    WebStandIn web;

    public override void Dispose()
    {
        Environment.SetEnvironmentVariable("UNITY_WEB_HOST", null);
        if (web != null) web.Stop();
        base.Dispose();
    }

    [Fact]
    public void Addme_loads_the_next_interstitial_after_a_show()
    {
        var ads = Make<Addme>("Ads");
        Host.Frames(1);
        ads.Show_Add();
        // Zeroed after the first show, so a count of 1 means the second Show_Add had an
        // interstitial ready to show.
        InterstitialAd.Shown = 0;
        ads.Show_Add();
        Assert.Equal(1, InterstitialAd.Shown);
    }

    // The persistent cross-promo loader in the first scene of the build list; it brings the Promo prefab.
    static MyCrossPromo Promo()
    {
        Host.BuildList("Menu", "Game");
        Make<MyCrossLoad>("CrossLoad");
        Host.Frames(1);
        return UnityEngine.Object.FindObjectOfType<MyCrossPromo>();
    }

    [Fact]
    public void The_promo_banner_shows_its_image_opens_its_address_and_hides_outside_the_first_scene()
    {
        string folder = Path.Combine(saveFolder, "promo");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "YOUR_DESCRIPTOR_FILE_ID"), "https://example.invalid/app");
        File.WriteAllBytes(Path.Combine(folder, "YOUR_IMAGE_FILE_ID.png"),
            new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2 });
        web = OptionsTests.Serve(folder);
        var promo = Promo();
        // The WWW stub loads on a background task, so the test waits for the texture instead of
        // counting frames.
        OptionsTests.Until(() => promo.img.texture != null);
        Assert.True(promo.img.enabled);
        // A width other than 2 shows the image came from the served file, not the 2 by 2
        // placeholder the WWW stub hands out before a load.
        Assert.Equal(3, promo.img.texture.width);
        promo.bt.onClick.Invoke();
        Assert.Equal("https://example.invalid/app", Application.openedURLs.Last());

        Host.Open("Game");
        Assert.False(promo.gameObject.activeInHierarchy);
        Host.Open("Menu");
        Assert.True(promo.gameObject.activeInHierarchy);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MyCrossPromo>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_failed_download_leaves_the_banner_hidden()
    {
        var promo = Promo();
        Host.Frames(5);
        Host.Open("Menu");
        Assert.False(promo.img.enabled);
        Assert.False(promo.AdShown);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_menu_links_open_their_addresses()
    {
        Menuz menu = null;
        Host.Build(() =>
        {
            new GameObject("manage").AddComponent<manage>().IDGame = "com.example.game";
            menu = new GameObject("Menuz").AddComponent<Menuz>();
        });
        // Counted as a difference, so addresses opened before this point don't affect the check.
        int before = Application.openedURLs.Count;
        foreach (var link in new Action[] { menu.Facebook, menu.Tweeter, menu.Garvaro, menu.Youtube, menu.Politique_de_confidientialite, menu.ThisGame })
            link();
        Assert.Equal(6, Application.openedURLs.Count - before);
        Assert.Equal("market://details?id=com.example.game", Application.openedURLs.Last());
    }
}
