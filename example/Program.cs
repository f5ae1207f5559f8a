using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part. It starts the promo server, registers the scenes, loads the splash
/// and runs frames with a short fixed sequence of input, as a player would press keys and click
/// buttons, printing the scene changes, the game's own Debug lines and the deer's state.
/// PlayerPrefs are kept in a file beside the program, so a second run is a later launch.
/// </summary>
static class Program
{
    static string s_Scene = "";

    static int Main()
    {
        using (var promo = new PromoServer())
        {
            Host.Reset(Path.Combine(AppContext.BaseDirectory, "playerprefs.json"));
            Scenes.PromoUrl = promo.Url;
            Scenes.Register();
            Host.Load("Splash");
            Run(3);

            MainMenu menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
            bool first = menu.FirstOpen.RootObj.activeSelf;
            Say((first ? "first launch: FirstOpen panel" : "later launch: MAIN_MENU screen and Continue panel") + ", selected " + Host.Selected.name);

            MoreGames more = Host.Find("MoreGames").GetComponent<MoreGames>();
            RawImage promoImage = more.rawImage.GetComponent<RawImage>();
            more.GetMoreGames();
            Host.RunUntil(() => promoImage.texture.name != "defaultTexture");
            Say("more games shows " + (promoImage.texture.data != null ? "the promo picture (" + promoImage.texture.data.Length + " bytes)" : promoImage.texture.name));
            more.hideMyObject();

            Host.Find("Scrollbar").GetComponent<Scrollbar>().value = 0;
            Run(0.1f);
            Say("level select on The Burning Forest, Play interactable: " + Host.Find("PlayBtn").GetComponent<Button>().interactable);
            Host.Find("LevelSelect").GetComponent<LevelSelect>().SelectLevel();
            Run(9.5f);

            PlayerController kancil = UnityEngine.Object.FindObjectOfType<PlayerController>();
            Pemburu hunter = UnityEngine.Object.FindObjectOfType<Pemburu>();
            Animator gameOver = Host.Find("InGameMenu").GetComponent<Animator>();
            Host.SetAxis("Horizontal", 1);
            for (int i = 0; i < 20 && !gameOver.GetBool("KancilMati"); i++)
            {
                if (i == 2) Host.SetAxis("Horizontal", 0);
                Run(0.5f);
                Say("kancil at " + kancil.transform.position + (kancil.grounded ? " grounded" : "") + (kancil.enabled ? "" : " dead")
                    + ", hunter at " + hunter.transform.position + (hunter.Spotted ? " spotted it" : "")
                    + (hunter.GetComponent<Animator>().GetBool("Shoot") ? " and shoots" : ""));
            }
            Say("game over menu: " + gameOver.GetBool("KancilMati") + ", selected " + Host.Selected.name);
        }
        return 0;
    }

    static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Host.frameTime); i > 0; i--)
        {
            Host.Frame();
            if (Application.loadedLevelName != s_Scene) Say("scene " + (s_Scene = Application.loadedLevelName));
        }
    }

    static void Say(string line) { Console.WriteLine("== " + line); }
}
