// The start: the scenes that Altavex's scripts load by name, each built in code as the scene would hold it,
// with the references that the inspector would set.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = MainMenuScene;
        SceneManager.scenes["TipsMenu"] = TipsMenuScene;
        SceneManager.scenes["GameOverMenu"] = GameOverMenuScene;
        SceneManager.scenes["WinMenu"] = WinMenuScene;
    }

    static void MainMenuScene()
    {
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.play = NewButton("play");
        menu.tips = NewButton("tips");
        menu.quit = NewButton("quit");
    }

    static void TipsMenuScene()
    {
        TpisMenu menu = new GameObject("TpisMenu").AddComponent<TpisMenu>();
        menu.inputs = NewButton("inputs");
        menu.lasers = NewButton("lasers");
        menu.choix = NewButton("choix");
        menu.titi = NewButton("titi");
        menu.back = NewButton("back");
        menu.inputsTxt = NewText("inputsTxt", false);
        menu.lasersTxt = NewText("lasersTxt", false);
        menu.choixTxt = NewText("choixTxt", false);
        menu.titiTxt = NewText("titiTxt", false);
    }

    static void GameOverMenuScene()
    {
        GameOver menu = new GameObject("GameOver").AddComponent<GameOver>();
        menu.retry = NewButton("retry");
        menu.quit = NewButton("quit");
    }

    static void WinMenuScene()
    {
        Win menu = new GameObject("Win").AddComponent<Win>();
        menu.main = NewButton("main");
        menu.quit = NewButton("quit");
    }

    static Button NewButton(string name)
    {
        return new GameObject(name).AddComponent<Button>();
    }

    // A Text holds its own name until the code sets it.
    static Text NewText(string name, bool active)
    {
        Text text = new GameObject(name).AddComponent<Text>();
        text.text = name;
        text.gameObject.SetActive(active);
        return text;
    }
}
