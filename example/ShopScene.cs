using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built from stand-in objects as the engine would load them, with blank art. Loading
/// calls each script's Awake through AddComponent; Start is the caller's, as it is the engine's.
/// </summary>
public static class ShopScene
{
    /// <summary>
    /// The menu scene: the object "Audio" with AudiosManager, and the object "Shop" with ShopMenu.
    /// </summary>
    public static ShopMenu LoadMenu()
    {
        GameObject audio = new GameObject("Audio");
        AudiosManager audios = audio.AddComponent<AudiosManager>();
        audios.source = audio.AddComponent<AudioSource>();
        audios.clips = new[] { new AudioClip { name = "Push" } };

        Texture2D[] skins = new Texture2D[15];
        for (int i = 0; i < skins.Length; i++)
            skins[i] = new Texture2D(1, 1) { name = "skin " + (i + 1) };

        ShopMenu shop = LoadPlayer(skins);
        shop.PlayerMeshMenu = Model("PlayerMeshMenu");
        shop.krukMenu = Model("krukMenu");
        shop.capMenu = Model("capMenu");
        shop.spectMenu = Model("spectMenu");
        // The buttons stay hidden until the first preview shows one of them.
        shop.buyBtn = new GameObject("buyBtn");
        shop.buyBtn.SetActive(false);
        shop.selectBtn = new GameObject("selectBtn");
        shop.selectBtn.SetActive(false);
        shop.selectBtn.AddComponent<Button>();
        shop.rewardWindow = new GameObject("rewardWindow");
        shop.rewardButton = new GameObject("rewardButton");
        shop.SkinName = Label("SkinName");
        shop.price = Label("price");
        shop.selectButtonText = Label("selectButtonText");
        shop.rewardInfo = Label("rewardInfo");
        return shop;
    }

    /// <summary>
    /// The game scene: a ShopMenu with noMenu set and only the in-game models.
    /// </summary>
    public static ShopMenu LoadGame(Texture2D[] skins)
    {
        ShopMenu shop = LoadPlayer(skins);
        shop.noMenu = true;
        return shop;
    }

    static ShopMenu LoadPlayer(Texture2D[] skins)
    {
        ShopMenu shop = new GameObject("Shop").AddComponent<ShopMenu>();
        shop.skins = skins;
        shop.PlayerMesh = Model("PlayerMesh");
        shop.kruk = Model("kruk");
        shop.cap = Model("cap");
        shop.spectate = Model("spectate");
        shop.hair = Model("hair");
        shop.sword = new GameObject("sword");
        return shop;
    }

    static GameObject Model(string name)
    {
        GameObject model = new GameObject(name);
        model.AddComponent<Renderer>();
        return model;
    }

    static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }
}
