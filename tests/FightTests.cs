/*
 * Plays the Altavex fight end to end through Play's text commands. Each test seeds the random
 * draws and clicks play, then presses keys and waits in 0.02-second frames, checking objects by
 * name, tag, text or slider value. Helpers walk the player to the pc to choose a language, climb a
 * platform, face Loic and fire. Others write Loic's private fields by reflection to cut a fight
 * short. Since the draws come from one seeded generator and frames have a fixed length, a given
 * seed replays the same problem and outcomes, which the theories pin as data.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FightTests : Play
{
    static readonly string[] Languages = { "css", "html", "java", "js", "php" };

    static void Fight(int seed)
    {
        // Seeding comes before play so that the level's first draws come from this seed; seed 9
        // gives "java", as the shot-down-laser theory asserts.
        UnityEngine.Random.InitState(seed);
        Do("click play");
    }

    static void Until(Func<bool> condition, float seconds)
    {
        // This returns quietly when time runs out, so callers assert afterwards. For example, 11
        // seconds allows at most about 550 waits of 0.02 s.
        for (float waited = 0; !condition() && waited < seconds; waited += Time.deltaTime)
        {
            Do("wait 0.02");
        }
    }

    static void UntilFight()
    {
        // Eleven seconds covers the countdown: the timer shows "9" after 1 s and "0" after 10.2 s.
        Until(() => !Loic.chooseNow, 11);
    }

    static string Problem()
    {
        // Single throws unless exactly one problem text is shown. Splitting at the capital P gives
        // the language: "javaPB2" gives "java", and the lowercase p's in "phpPB1" leave "php"
        // whole.
        return SceneManager.objects.Single(o => o.activeSelf && o.name.Contains("PB")).name.Split('P')[0];
    }

    // At the pc, one S for CSS, two for HTML, and so on; then back to x = 0, facing right.
    static void Choose(string language)
    {
        // Walking at 5 units a second, 0.7 s takes the player from x = 0 to -3.5, within reach of
        // the pc's trigger at -4.
        Do("press Q", "wait 0.7", "release Q");
        // The loop presses index + 1 times: once for "css" and five times for "php".
        for (int press = 0; press <= Array.IndexOf(Languages, language); press++)
        {
            Do("press S", "wait 0.02");
        }
        Do("press D", "wait 0.7", "release D");
    }

    // Once the fight shows the platforms, out of reach of bullets and lasers on the ground.
    static void ClimbPlatform()
    {
        // The jump starts first, then 0.8 s to the left moves the player 4 units, over plateform1,
        // which spans -6.5 to -3.5.
        Do("press Z", "wait 0.4", "press Q", "wait 0.8", "release Q", "wait 1");
        Assert.Equal(-0.75f, Find("Player").transform.position.y);
    }

    static void FaceLoic()
    {
        // One frame of walking is enough to turn toward Loic; both keys are released so that
        // neither stays held.
        Do(Find("Loic").transform.position.x < 0 ? "press Q" : "press D", "wait 0.02", "release Q", "release D");
    }

    static void Fire(int shots)
    {
        for (int shot = 0; shot < shots; shot++)
        {
            Do("press Space", "wait 0.02");
        }
    }

    static float Bar(string name)
    {
        return Find(name).GetComponent<Slider>().value;
    }

    static void SetLoic(string field, int value)
    {
        // The name must match a private instance field of Loic; otherwise GetField gives null and
        // SetValue throws.
        typeof(Loic).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Find("Loic").GetComponent<Loic>(), value);
    }

    [Fact]
    public void TheChoiceCountsDownThenLoicWalksInAndAttacks()
    {
        Fight(9);
        Assert.Contains(Problem(), Languages);
        Assert.True(Shown("pc") && !Shown("plateform1") && !Shown("plateform2"));
        Do("wait 1");
        Assert.Equal("9", TextOf("timerTxt"));
        Do("wait 9.2");
        Assert.Equal("0", TextOf("timerTxt"));
        Assert.DoesNotContain(SceneManager.objects, o => o.activeSelf && (o.name.Contains("PB") || o.name == "pc" || o.name == "timerTxt"));
        Assert.True(Shown("plateform1") && Shown("plateform2"));
        Do("wait 0.6");
        Transform loic = Find("Loic").transform;
        // Loic walks in from ±12 and stops short of the walls at ±10.
        Assert.InRange(Math.Abs(loic.position.x), 9.1f, 9.21f);
        GameObject laser = Assert.Single(Active("DBLaser").Concat(Active("PBLaser")));
        Assert.True(Math.Abs(laser.transform.position.x) < Math.Abs(loic.position.x));
        Assert.Empty(Active("BasicBullet"));
        Do("wait 0.94");
        for (int bullet = 0; bullet < 2; bullet++)
        {
            Assert.InRange(Math.Abs(Find("loicMuzzle").transform.position.x - Assert.Single(Active("BasicBullet")).transform.position.x), 0, 0.5f);
            Do("wait 1.5");
        }
    }

    [Fact]
    public void AWrongChoiceHitsForOneAndBringsTheFollowBulletAndFiftySecondsToSurvive()
    {
        Fight(9);
        // The next language round the list, such as "php" giving "css", is never the problem.
        Choose(Languages[(Array.IndexOf(Languages, Problem()) + 1) % 5]);
        UntilFight();
        Assert.True(Shown("FollowBullet") && Shown("surviveTimerTxt"));
        Do("wait 1.1");
        Assert.False(Shown("FollowBullet"));
        Assert.Equal(65, Bar("playerLifeBar"));
        Assert.Equal("49", TextOf("surviveTimerTxt"));
        Do("wait 2");
        FaceLoic();
        Fire(1);
        Do("wait 1");
        // Even after a wrong choice, a bullet takes the shield from 1000 to 999.
        Assert.Equal(999, Bar("shieldBar"));
        ClimbPlatform();
        Do("wait 44");
        Assert.Equal("1", TextOf("surviveTimerTxt"));
        Do("wait 1");
        Assert.Contains(Problem(), Languages);
        Assert.True(Loic.chooseNow && !Shown("surviveTimerTxt"));
        Assert.Equal(1000, Bar("shieldBar"));
        Assert.Empty(Active("DBLaser").Concat(Active("PBLaser")));
    }

    [Fact]
    public void RightBulletsWearDownLoicsShieldThenHisLifeUntilHeLoses()
    {
        Fight(9);
        Choose(Problem());
        UntilFight();
        Do("wait 3");
        FaceLoic();
        Fire(2);
        Do("wait 1");
        // Two right bullets take 10 off the shield: 1000 to 990.
        Assert.Equal(990, Bar("shieldBar"));
        Assert.Empty(Active("JavaBullet"));
        // With the shield at 5, the shots get through to his life, which goes from 2000 to 1990.
        SetLoic("shield", 5);
        Fire(2);
        Do("wait 1");
        Assert.Equal(0, Bar("shieldBar"));
        Assert.Equal(1990, Bar("loicLifeBar"));
        SetLoic("life", 10);
        Fire(2);
        Do("wait 1");
        Scene("WinMenu");
    }

    // Basic bullets that fly off behind Loic never come back to his pool of 10.
    [Fact]
    public void LoicFightsOnOnceAllHisBasicBulletsAreAway()
    {
        Fight(2);
        Choose(Problem());
        UntilFight();
        ClimbPlatform();
        Assert.DoesNotContain("Exception", Printed("wait 70"));
        SetLoic("life", 0);
        Do("wait 0.02");
        Scene("WinMenu");
    }

    [Fact]
    public void ABrokenShieldComesBackFullWithANewPhaseTenSecondsLater()
    {
        Fight(9);
        UntilFight();
        // Breaking the shield without a choice starts a new phase about 10 s later; the checks at
        // 9.9 s and at 10.1 s bracket it.
        SetLoic("shield", 0);
        Do("wait 9.9");
        Assert.False(Loic.chooseNow);
        Do("wait 0.2");
        Assert.True(Loic.chooseNow);
        Assert.Contains(Problem(), Languages);
        Assert.Equal(1000, Bar("shieldBar"));
        Do("wait 2");
        // Two seconds into the new phase, Loic is back off screen at |x| = 12.
        Assert.Equal(12, Math.Abs(Find("Loic").transform.position.x));
    }

    [Fact]
    public void LoicsAttacksHurtThePlayerAndVanishUntilGameOver()
    {
        Fight(9);
        UntilFight();
        Do("wait 1.1");
        Assert.Equal(65, Bar("playerLifeBar"));
        Assert.False(Shown("FollowBullet"));
        Do("wait 1.2");
        // With no choice made, the hits trace 65, then 60 after a basic bullet (5), then 45 after
        // the laser (15).
        Assert.Equal(60, Bar("playerLifeBar"));
        Assert.Empty(Active("BasicBullet"));
        Do("wait 0.1");
        Assert.Equal(45, Bar("playerLifeBar"));
        Assert.False(Shown("damageBuffLaser"));
        Do("wait 15");
        Scene("GameOverMenu");
    }

    [Fact]
    public void ProtectionLowersBulletAndLaserDamage()
    {
        Fight(9);
        UntilFight();
        Do("wait 1.5");
        Player.isProtected = true;
        Do("wait 0.8");
        // Against 60 and 45 unprotected, the same two hits leave 62 and then 54.
        Assert.Equal(62, Bar("playerLifeBar"));
        Do("wait 0.1");
        Assert.Equal(54, Bar("playerLifeBar"));
    }

    [Fact]
    public void ALaserMovesAwayFromLoicAndTurnsAtTheFarWall()
    {
        Fight(9);
        UntilFight();
        ClimbPlatform();
        // Multiplying by this sign makes positions on the far side from Loic negative.
        float side = Math.Sign(Find("Loic").transform.position.x);
        Transform laser = Find("damageBuffLaser").transform;
        float farthest = 0;
        for (int frame = 0; frame < 150; frame++)
        {
            Do("wait 0.02");
            farthest = Math.Min(farthest, laser.position.x * side);
        }
        // The laser is 1 wide and the wall at ±10 is 1 wide, so their boxes meet when the centres
        // are 1 apart, at |x| = 9.
        Assert.Equal(-9, farthest, 1);
        Assert.True(laser.position.x * side > -8);
    }

    [Theory]
    [InlineData(9, "java", "damage")]
    [InlineData(0, "js", "shield")]
    public void AShotDownLaserBoostsOrProtectsThePlayerForTenSeconds(int seed, string problem, string bonus)
    {
        Fight(seed);
        Assert.Equal(problem, Problem());
        Choose(problem);
        UntilFight();
        Do("wait 0.6");
        FaceLoic();
        // Six shots are enough to bring down the laser that comes 0.6 s into the fight.
        Fire(6);
        Until(() => !Active("DBLaser").Concat(Active("PBLaser")).Any(), 1);
        Do("wait 0.02");
        Assert.True(Shown(bonus + "TimerTxt") && Shown(bonus + "Icon"));
        Do("wait 1");
        Assert.Equal("9", TextOf(bonus + "TimerTxt"));
        Fire(1);
        Do("wait 1");
        // A boosted bullet takes 10 off the shield and a normal one takes 5, so protection alone
        // leaves 995.
        Assert.Equal(bonus == "damage" ? 990 : 995, Bar("shieldBar"));
        // The bonus has run about 9.8 s here and is still shown; it ends within the next 0.4 s.
        Do("wait 7.8");
        Assert.True(Shown(bonus + "TimerTxt"));
        Do("wait 0.4");
        Assert.False(Shown(bonus + "TimerTxt") || Shown(bonus + "Icon"));
        Assert.False(Player.isBoosted || Player.isProtected);
    }

    [Theory]
    [InlineData(0, "turns back")]
    [InlineData(1, "red laser")]
    [InlineData(2, "vanishes")]
    public void ABasicBulletAtAWallOutTurnsBackBringsASurpriseLaserOrVanishes(int seed, string outcome)
    {
        Fight(seed);
        Do("wait 10.5");
        ClimbPlatform();
        bool onLeft = Loic.onLeft;
        Until(() => Active("BasicBullet").Length > 0, 2);
        GameObject bullet = Active("BasicBullet")[0];
        Vector2 away = bullet.GetComponent<BasicBullet>().dir;
        // The watch stops at whichever comes first: the bullet vanishing, turning, or the red
        // laser showing.
        Until(() => !bullet.activeSelf || bullet.GetComponent<BasicBullet>().dir != away || Shown("damageBuffLaser"), 3);
        Assert.Equal(outcome == "vanishes", !bullet.activeSelf);
        Assert.Equal(outcome == "turns back" ? -away.x : away.x, bullet.GetComponent<BasicBullet>().dir.x);
        Assert.Equal(outcome == "red laser", Shown("damageBuffLaser"));
        // A bullet with a half-width of 0.25 meets the 1-wide walls at ±11 from |x| = 10.25.
        Assert.InRange(Math.Abs(bullet.transform.position.x), 10, 11);
        if (outcome == "red laser")
        {
            // The red laser appears at the ±8 spawn point on the side away from Loic.
            Assert.Equal(onLeft ? 8 : -8, Find("damageBuffLaser").transform.position.x, 1);
            Until(() => !bullet.activeSelf, 1);
            // The bullet flies on until it vanishes at the walls at ±13, which it meets from |x| =
            // 12.25.
            Assert.InRange(Math.Abs(bullet.transform.position.x), 12, 13);
        }
    }

    [Fact]
    public void ThierryRisesEveryThirtySecondsWithEvenOddsAndLoicHoldsFire()
    {
        Fight(1);
        Do("wait 10.5");
        ClimbPlatform();
        // About 39.7 s after play, Thierry is still at -10; he rises within the next 2 s.
        Do("wait 27");
        Assert.Equal(-10, Find("Thierry").transform.position.y);
        Until(() => Shown("dialogue"), 2);
        Assert.True(Shown("question"));
        Assert.InRange(Find("Thierry").transform.position.y, -4.4f, -4.2f);
        Transform muzzle = Find("loicMuzzle").transform;
        for (int frame = 0; frame < 150; frame++)
        {
            Do("wait 0.02");
            // For 3 s of dialogue no basic bullet is near Loic's muzzle, so none is newly fired.
            Assert.DoesNotContain(Active("BasicBullet"), o => Math.Abs(o.transform.position.x - muzzle.position.x) < 1);
        }
        Until(() => !Shown("dialogue"), 1);
        Assert.False(Shown("question"));
        Do("wait 2");
        Assert.Equal(-10, Find("Thierry").transform.position.y, 0);
    }
}
