/*
 * Checks the player's own controls: walking, turning, jumping and landing, choosing a bullet at
 * the pc, and shooting from a pool. Each test clicks play in its constructor, which runs after
 * Play's constructor has reset the state and loaded the main menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : Play
{
    public PlayerTests()
    {
        Do("click play");
    }

    static Transform PlayerAt
    {
        get { return Find("Player").transform; }
    }

    static bool Animates(string flag)
    {
        return Find("Player").GetComponent<Animator>().GetBool(flag);
    }

    [Fact]
    public void WalksTurnsAndJumpsUntilHeLands()
    {
        Do("press D", "wait 0.2");
        // Moving 1 unit in 0.2 s means the player walks 5 units a second.
        Assert.Equal(1, PlayerAt.position.x, 2);
        Assert.Equal(5, PlayerAt.localScale.x);
        Assert.True(Animates("Run"));
        Do("release D", "press LeftArrow", "wait 0.4", "release LeftArrow", "wait 0.02");
        // Walking left for 0.4 s at 5 units a second takes the player from 1 to -1.
        Assert.Equal(-1, PlayerAt.position.x, 2);
        Assert.Equal(-5, PlayerAt.localScale.x);
        Assert.True(Animates("Idle"));
        Do("press Z", "wait 0.3");
        Assert.True(PlayerAt.position.y > -1);
        Assert.True(Animates("Jump"));
        Do("wait 2");
        // Back on the ground, he is centred at -4 + 0.5 = -3.5.
        Assert.Equal(-3.5f, PlayerAt.position.y);
        Assert.False(Animates("Jump"));
    }

    [Fact]
    public void LandsOnAPlatformOnceTheFightShowsThemAndCannotJumpOffItMidAir()
    {
        Do("wait 10.5", "press UpArrow", "wait 0.4", "press Q", "wait 0.8", "release Q", "wait 1");
        // On plateform1 he rests at -1.25 + 0.5 = -0.75.
        Assert.Equal(-0.75f, PlayerAt.position.y);
        Assert.False(Animates("Jump"));
        // Walking 4 units left takes him off the platform, and holding Up doesn't stop the fall
        // back to the ground.
        Do("release UpArrow", "press Q", "wait 0.8", "release Q", "press UpArrow", "wait 0.7");
        Assert.Equal(-3.5f, PlayerAt.position.y);
    }

    [Fact]
    public void ChoosesBulletsInTurnAtThePcOnly()
    {
        string[] texts = { "cssBulletsTxt", "htmlBulletsTxt", "javaBulletsTxt", "jsBulletsTxt", "phpBulletsTxt" };
        Do("press Q", "wait 0.7", "release Q");
        Assert.True(Shown("cssBulletsTxt"));
        // The sixth press wraps round to CSS.
        foreach (string chosen in texts.Append("cssBulletsTxt"))
        {
            Do("press S", "wait 0.02");
            Assert.Equal(new[] { chosen }, texts.Where(Shown));
        }
        Assert.True(Player.isCSSBullet);
        Do("press D", "wait 1", "release D");
        Assert.DoesNotContain(texts, Shown);
        Do("press DownArrow", "wait 0.02");
        Assert.DoesNotContain(texts, Shown);
        Assert.True(Player.isCSSBullet && !Player.isHTMLBullet);
    }

    [Fact]
    public void ShootsTheChosenBulletTheWayHeFacesUntilThePoolIsEmpty()
    {
        Do("press Space", "wait 0.02");
        Assert.Empty(new[] { "CSSBullet", "HTMLBullet", "JavaBullet", "JSBullet", "PHPBullet" }.SelectMany(Active));
        Do("press Q", "wait 0.7", "release Q", "press S", "wait 0.02", "press S", "wait 0.02", "press Mouse0", "wait 0.02");
        GameObject bullet = Assert.Single(Active("HTMLBullet"));
        // The player stands at -3.5 facing left, so the bullet leaves the muzzle 1 unit ahead, at
        // -4.5.
        Assert.Equal(-4.5f, bullet.transform.position.x, 3);
        Do("wait 0.5");
        // Moving 5 units in 0.5 s means bullets fly 10 units a second.
        Assert.Equal(-9.5f, bullet.transform.position.x, 3);
        Do("wait 0.2");
        Assert.False(bullet.activeSelf);
        Do("press D", "wait 0.02", "release D");
        for (int shot = 0; shot < 16; shot++)
        {
            Do("press Space", "wait 0.02");
        }
        // Sixteen presses leave only 15 bullets active, because the pool runs out.
        Assert.Equal(15, Active("HTMLBullet").Length);
        Assert.All(Active("HTMLBullet"), o => Assert.Equal(Vector2.right, o.GetComponent<HTMLBullet>().dir));
    }
}
