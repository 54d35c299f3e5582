/*
 * Drives ShopMenu through the example's scene builders: each test seeds the in-memory save through
 * ProtectedPrefs, loads a scene, calls Start and then Update through SendMessage as Program does,
 * and then calls the shop's button methods. It checks the textures on the models, the active
 * objects and the saved values. The save, the held keys and the ad service are static, so tests
 * run one at a time and each starts from an empty save. One test runs Program.Main itself on
 * replaced standard input.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts share the engine's static state (the save, the keys, the ad service).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs ShopMenu in the example's scene, calling Start and Update as the example does.
/// </summary>
public class ShopMenuTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this wipes the save before every test.
    /// </summary>
    public ShopMenuTests()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Start runs before the first Update, in the engine's order, so tests seed the save before
    /// calling Run for Start to read it.
    /// </summary>
    static ShopMenu Run(ShopMenu shop)
    {
        shop.gameObject.SendMessage("Start");
        Frame(shop);
        return shop;
    }

    static void Frame(ShopMenu shop)
    {
        shop.gameObject.SendMessage("Update");
    }

    /// <summary>Opens the shop and steps to skin 2, as the player does.</summary>
    static ShopMenu PreviewSkin2()
    {
        ShopMenu shop = Run(ShopScene.LoadMenu());
        shop.isMenuOn();
        shop.rRow();
        // The textures and buttons are checked only after an Update has run, so the step to skin 2
        // is followed by one frame.
        Frame(shop);
        return shop;
    }

    static Texture Skin(GameObject model)
    {
        // Assert.Same compares this by reference with the scene's skins array, where skins[n - 1]
        // is skin n.
        return model.GetComponent<Renderer>().material.mainTexture;
    }

    [Fact]
    public void FirstLaunchSeedsTheSaveAndALaterLaunchKeepsIt()
    {
        Run(ShopScene.LoadMenu());
        Assert.Equal(1, ProtectedPrefs.GetInt("Character1"));
        for (int i = 2; i <= 15; i++)
        {
            Assert.True(ProtectedPrefs.HasKey("Character" + i));
            Assert.Equal(0, ProtectedPrefs.GetInt("Character" + i));
        }
        // On a first launch the test expects skin 1 to be owned and worn and skins 2 to 15 to be
        // saved as 0.
        Assert.Equal(1, ProtectedPrefs.GetInt("Player"));

        PlayerPrefs.DeleteAll();
        ProtectedPrefs.SetInt("Player", 5);
        ProtectedPrefs.SetInt("Character5", 1);
        Run(ShopScene.LoadMenu());
        Assert.Equal(5, ProtectedPrefs.GetInt("Player"));
        Assert.Equal(1, ProtectedPrefs.GetInt("Character5"));
        // With Player already saved, Start seeds nothing, so Character1 stays absent.
        Assert.False(ProtectedPrefs.HasKey("Character1"));
    }

    [Fact]
    public void StartWearsTheSavedSkin()
    {
        ProtectedPrefs.SetInt("Player", 8);
        ShopMenu shop = Run(ShopScene.LoadMenu());
        // A saved Player of 8 wears skins[7].
        Assert.Same(shop.skins[7], Skin(shop.PlayerMesh));
        Assert.Same(shop.skins[7], Skin(shop.PlayerMeshMenu));
        Assert.True(shop.kruk.activeSelf && shop.cap.activeSelf && shop.krukMenu.activeSelf && shop.capMenu.activeSelf);
    }

    [Fact]
    public void BrowsingPreviewsASkinWithItsPriceAndClosingPutsTheWornSkinBack()
    {
        ShopMenu shop = PreviewSkin2();
        Assert.Same(shop.skins[1], Skin(shop.PlayerMesh));
        Assert.True(shop.buyBtn.activeSelf);
        Assert.Equal("10 000", shop.price.text);

        shop.isMenuOff();
        Frame(shop);
        Assert.Same(shop.skins[0], Skin(shop.PlayerMesh));
    }

    [Fact]
    public void BuyingPaysThePriceAndOffersSelect()
    {
        ProtectedPrefs.SetInt("Coins", 12000);
        ShopMenu shop = PreviewSkin2();
        shop.BuyButton();
        // 12000 coins less the 10 000 price leaves 2000, and Player stays 1 because buying does
        // not wear the skin.
        Assert.Equal(2000, ProtectedPrefs.GetInt("Coins"));
        Assert.Equal(1, ProtectedPrefs.GetInt("Character2"));
        Assert.Equal(1, ProtectedPrefs.GetInt("Player"));

        Frame(shop);
        Assert.True(shop.selectBtn.activeSelf);
        Assert.False(shop.buyBtn.activeSelf);
    }

    [Fact]
    public void SelectingAnOwnedSkinWearsIt()
    {
        ProtectedPrefs.SetInt("Character2", 1);
        ShopMenu shop = PreviewSkin2();
        shop.SelectButton();
        Frame(shop);
        Assert.Equal(2, ProtectedPrefs.GetInt("Player"));
        Assert.Equal("Selected", shop.selectButtonText.text);
    }

    [Fact]
    public void AFinishedAdPaysTheAmountItNames()
    {
        ShopMenu shop = Run(ShopScene.LoadMenu());
        shop.RewardVideo();
        // The amount is read back from the message built from Localisation entry 0, because lang
        // is 0, and must be one of these six values and equal the coins paid.
        int amount = int.Parse(Regex.Match(shop.rewardInfo.text, "^You got ([0-9]+) gold!$").Groups[1].Value);
        Assert.Contains(amount, new[] { 150, 100, 250, 300, 500, 1500 });
        Assert.Equal(amount, ProtectedPrefs.GetInt("Coins"));
        Assert.False(shop.rewardWindow.activeSelf);
    }

    [Fact]
    public void TheXmButtonAdds100CoinsAClick()
    {
        ShopMenu shop = Run(ShopScene.LoadMenu());
        shop.xmbtn_onclik();
        shop.xmbtn_onclik();
        Assert.Equal(200, ProtectedPrefs.GetInt("Coins"));
    }

    [Fact]
    public void CheckShowsTheFirstSkinWithNoAccessoriesForAPlayerOutOfRange()
    {
        // 16 is one past the 15 skins.
        ProtectedPrefs.SetInt("Player", 16);
        ShopMenu shop = Run(ShopScene.LoadMenu());
        Assert.Same(shop.skins[0], Skin(shop.PlayerMesh));
        Assert.Same(shop.skins[0], Skin(shop.PlayerMeshMenu));
        foreach (GameObject item in new[] { shop.kruk, shop.cap, shop.spectate, shop.krukMenu, shop.capMenu, shop.spectMenu, shop.hair })
            Assert.False(item.activeSelf, item.name);
    }

    [Fact]
    public void CheckShowsSpectateInGameForSkin9AndHairButNoSpectateInTheMenuForSkin13()
    {
        ProtectedPrefs.SetInt("Player", 9);
        // The game scene shares the skins array of a menu scene whose Start is never called here.
        ShopMenu game = ShopScene.LoadGame(ShopScene.LoadMenu().skins);
        Run(game);
        Assert.Same(game.skins[8], Skin(game.PlayerMesh));
        Assert.True(game.spectate.activeSelf);
        Assert.Same(game.skins[8], Skin(game.spectate));

        ProtectedPrefs.SetInt("Player", 13);
        ShopMenu menu = Run(ShopScene.LoadMenu());
        Assert.True(menu.hair.activeSelf);
        Assert.Same(menu.skins[12], Skin(menu.hair));
        Assert.False(menu.spectate.activeSelf);
        Assert.False(menu.spectMenu.activeSelf);
    }

    [Theory]
    [InlineData(99, false)]
    [InlineData(100, true)]
    public void TheSwordShowsFrom100Swords(int swords, bool shown)
    {
        ProtectedPrefs.SetInt("Swords", swords);
        ShopMenu shop = Run(ShopScene.LoadMenu());
        Assert.Equal(shown, shop.sword.activeSelf);
    }

    [Fact]
    public void BrowsingStaysOnTheFirstAndLastSkins()
    {
        ShopMenu shop = Run(ShopScene.LoadMenu());
        shop.isMenuOn();
        shop.lRow();
        Frame(shop);
        Assert.Same(shop.skins[0], Skin(shop.PlayerMesh));

        // Fifteen steps right from skin 1 would pass skin 15 by one, so the frame expects the last
        // skin to hold.
        for (int i = 0; i < 15; i++)
            shop.rRow();
        Frame(shop);
        Assert.Same(shop.skins[14], Skin(shop.PlayerMesh));
    }

    [Fact]
    public void AShortBalanceBuysNothing()
    {
        // 9999 is one coin short of the 10 000 price.
        ProtectedPrefs.SetInt("Coins", 9999);
        ShopMenu shop = PreviewSkin2();
        shop.BuyButton();
        Assert.Equal(9999, ProtectedPrefs.GetInt("Coins"));
        Assert.Equal(0, ProtectedPrefs.GetInt("Character2"));
    }

    [Fact]
    public void AnAdThatDidNotFinishPaysNothing()
    {
        ShopMenu shop = Run(ShopScene.LoadMenu());
        // Binds the shop's HandleShowResult as the ad callback and passes it Skipped directly,
        // without going through Advertisement.Show.
        Action<ShowResult> resultCallback = (Action<ShowResult>)Delegate.CreateDelegate(typeof(Action<ShowResult>), shop, "HandleShowResult");
        resultCallback(ShowResult.Skipped);
        Assert.Equal(0, ProtectedPrefs.GetInt("Coins"));
        Assert.Equal("", shop.rewardInfo.text);
    }

    [Fact]
    public void EscapeWhilePreviewingPutsTheWornSkinBackUnderThePreview()
    {
        ProtectedPrefs.SetInt("Character2", 1);
        ShopMenu shop = Run(ShopScene.LoadMenu());
        shop.isMenuOn();
        shop.rRow();
        shop.SelectButton();
        shop.rRow();
        Frame(shop);
        Assert.Same(shop.skins[0], Skin(shop.PlayerMeshMenu));

        // Escape is held for exactly one frame and released afterwards, as Program does, so later
        // frames don't see it.
        Input.SetKey(KeyCode.Escape, true);
        Frame(shop);
        Input.SetKey(KeyCode.Escape, false);
        Assert.Same(shop.skins[1], Skin(shop.PlayerMeshMenu));
        Assert.Same(shop.skins[2], Skin(shop.PlayerMesh));
    }

    [Fact]
    public void TheStartClicksNoHiddenBuyOrSelectButton()
    {
        ProtectedPrefs.SetInt("Coins", 30000);
        ProtectedPrefs.SetInt("Character3", 1);
        // Main reads these commands until ReadLine returns null at the end of the string and runs
        // a frame after each one. select and buy act only while their button is active, and the
        // test expects neither the worn skin nor the coins to change.
        Console.SetIn(new StringReader("open\nright\nselect\nright\nbuy\n"));
        Program.Main();
        Assert.Equal(1, ProtectedPrefs.GetInt("Player"));
        Assert.Equal(30000, ProtectedPrefs.GetInt("Coins"));
    }

    [Fact]
    public void AnEditedOrMissingSaveValueReads0()
    {
        ProtectedPrefs.SetInt("Coins", 100);
        // The value becomes 100000 but keeps the checksum made for 100, so the check fails and the
        // read gives 0.
        PlayerPrefs.SetString("Coins", PlayerPrefs.GetString("Coins").Replace("100", "100000"));
        Assert.Equal(0, ProtectedPrefs.GetInt("Coins"));
        // Swords was never saved, so the read gives 0.
        Assert.Equal(0, ProtectedPrefs.GetInt("Swords"));
    }
}
