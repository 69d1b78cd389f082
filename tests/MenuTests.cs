/*
 * Drives the four menu scenes through button clicks. It checks which scene each button loads, that
 * quit sets the quit flag, and that a click after quit leaves the scene as it was.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuPlaysShowsTipsAndQuits()
    {
        // The "show" output lists the level's objects as name and position, followed by a text or
        // a slider value.
        string screen = Printed("click play", "show");
        Assert.Contains("[AltavexLevel]\nGround (0, -4.5)\nPlayer (0, -3.5)\n", screen);
        Assert.Contains("\ntimerTxt (0, 0) \"timerTxt\"\nloicLifeBar (0, 0) 2000\n", screen);
        // Restarting the host brings back the main menu between checks, as Play's constructor
        // does.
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
        // Loading the scene directly skips playing a fight to reach it.
        SceneManager.LoadScene("GameOverMenu");
        Do("click retry");
        Scene("AltavexLevel");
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
