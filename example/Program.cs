using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part for the shop: loads the menu scene, calls Start, then runs one frame
/// (Update) after each command read from standard input, and prints the screen after each frame.
/// As in the engine, a click on a hidden button does nothing.
/// </summary>
public static class Program
{
    const string Commands = "commands: open, close, left, right, buy, select, reward, xm, esc (hold Escape for a frame), play (load the game scene)";

    static ShopMenu menu;
    static ShopMenu game;

    public static void Main()
    {
        menu = ShopScene.LoadMenu();
        menu.gameObject.SendMessage("Start");
        Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            switch (line.Trim())
            {
                case "open": menu.isMenuOn(); break;
                case "close": menu.isMenuOff(); break;
                case "left": menu.lRow(); break;
                case "right": menu.rRow(); break;
                case "buy": if (menu.buyBtn.activeSelf) menu.BuyButton(); break;
                case "select": if (menu.selectBtn.activeSelf) menu.SelectButton(); break;
                case "reward": if (menu.rewardButton.activeSelf) menu.RewardVideo(); break;
                case "xm": menu.xmbtn_onclik(); break;
                case "esc": Input.SetKey(KeyCode.Escape, true); break;
                case "play":
                    game = ShopScene.LoadGame(menu.skins);
                    game.gameObject.SendMessage("Start");
                    break;
                default:
                    Console.WriteLine(Commands);
                    continue;
            }
            Frame();
            Input.SetKey(KeyCode.Escape, false);
        }
    }

    static void Frame()
    {
        menu.gameObject.SendMessage("Update");
        Console.WriteLine(Screen("menu", menu));
        if (game != null)
        {
            game.gameObject.SendMessage("Update");
            Console.WriteLine(Screen("game", game));
        }
    }

    /// <summary>
    /// One line: the texture on each model, the active accessories and sword, the buy or select
    /// button, the reward window and button, and the coins and worn skin from the save.
    /// </summary>
    static string Screen(string scene, ShopMenu shop)
    {
        List<string> parts = new List<string>();
        string models = scene + ": " + Texture(shop.PlayerMesh);
        if (shop.PlayerMeshMenu != null)
            models += ", " + Texture(shop.PlayerMeshMenu);
        models += ", on:";
        foreach (GameObject item in new[] { shop.kruk, shop.cap, shop.spectate, shop.krukMenu, shop.capMenu, shop.spectMenu, shop.hair, shop.sword })
            if (item != null && item.activeSelf)
                models += " " + item.name;
        parts.Add(models);
        if (shop.buyBtn != null && shop.buyBtn.activeSelf)
            parts.Add("price " + shop.price.text + " [buy]");
        else if (shop.selectBtn != null && shop.selectBtn.activeSelf)
            parts.Add("[" + shop.selectButtonText.text + "]");
        if (shop.rewardWindow != null)
            parts.Add("reward window " + (shop.rewardWindow.activeSelf ? "on" : "off")
                + (shop.rewardInfo.text == "" ? "" : " \"" + shop.rewardInfo.text + "\"")
                + ", button " + (shop.rewardButton.activeSelf ? "on" : "off"));
        parts.Add("coins " + ProtectedPrefs.GetInt("Coins") + ", wearing " + ProtectedPrefs.GetInt("Player"));
        return string.Join(" | ", parts);
    }

    static string Texture(GameObject model)
    {
        return model.name + " " + model.GetComponent<Renderer>().material.mainTexture.name;
    }
}
