using System;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    // Until AltavexLevel is built, the host says that it couldn't load it.
    static string Printed(string command)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Do(command);
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void MainMenuPlaysShowsTipsAndQuits()
    {
        Assert.Contains("AltavexLevel", Printed("click play"));
        Host.Start();
        Do("click tips");
        Scene("TipsMenu");
        Host.Start();
        Do("click quit", "click tips");
        Assert.True(SceneManager.quit);
        Scene("MainMenu");
    }

    [Fact]
    public void TipsButtonsShowOwnTextOnlyAndBackLoadsMainMenu()
    {
        Do("click tips");
        string[] texts = { "inputsTxt", "lasersTxt", "choixTxt", "titiTxt" };
        Assert.DoesNotContain(texts, Shown);
        foreach (string button in new[] { "inputs", "lasers", "choix", "titi" })
        {
            Do("click " + button);
            foreach (string text in texts)
            {
                Assert.Equal(text == button + "Txt", Shown(text));
            }
        }
        Do("click back");
        Scene("MainMenu");
    }

    [Fact]
    public void GameOverMenuRetriesAndQuits()
    {
        SceneManager.LoadScene("GameOverMenu");
        Assert.Contains("AltavexLevel", Printed("click retry"));
        SceneManager.LoadScene("GameOverMenu");
        Do("click quit", "click retry");
        Assert.True(SceneManager.quit);
        Scene("GameOverMenu");
    }

    [Fact]
    public void WinMenuGoesToMainMenuAndQuits()
    {
        SceneManager.LoadScene("WinMenu");
        Do("click main");
        Scene("MainMenu");
        SceneManager.LoadScene("WinMenu");
        Do("click quit", "click main");
        Assert.True(SceneManager.quit);
        Scene("WinMenu");
    }
}
