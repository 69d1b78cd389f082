// The start: the scenes that Altavex's scripts load by name, each built in code as the scene would hold it,
// with the references that the inspector would set.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps each scene name to the method that builds its objects; the names here must match those
    /// that the scripts load and that the tests check, such as "AltavexLevel" or "WinMenu".
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = MainMenuScene;
        SceneManager.scenes["TipsMenu"] = TipsMenuScene;
        SceneManager.scenes["GameOverMenu"] = GameOverMenuScene;
        SceneManager.scenes["WinMenu"] = WinMenuScene;
        SceneManager.scenes["AltavexLevel"] = AltavexLevelScene;
    }

    static void MainMenuScene()
    {
        // The buttons take the names of their fields, and the tests click them by those names, as
        // in "click play".
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.play = NewButton("play");
        menu.tips = NewButton("tips");
        menu.quit = NewButton("quit");
    }

    static void TipsMenuScene()
    {
        TipsMenu menu = new GameObject("TipsMenu").AddComponent<TipsMenu>();
        menu.inputs = NewButton("inputs");
        menu.lasers = NewButton("lasers");
        menu.choix = NewButton("choix");
        menu.titi = NewButton("titi");
        menu.back = NewButton("back");
        // All four texts start hidden, and clicking a button shows only its own text.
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

    // x runs right, y up, in world units. Loic stops walking in at x = +-9.21, Thierry stops rising at y = -4.39.
    static void AltavexLevelScene()
    {
        // The ground is solid, 30 wide and 1 high, so its top is at y = -4; a body whose 1-high
        // box is centred at -3.5 rests on it.
        Box(New("Ground", 0, -4.5f), 30, 1, false);

        GameObject playerObject = New("Player", 0, -3.5f, "Player");
        // The scale of 5 doesn't grow the collider, since Box sizes are in world units, but it
        // does multiply child offsets. A negative x scale mirrors them.
        playerObject.transform.localScale = new Vector3(5, 5, 1);
        Box(playerObject, 1, 1, false);
        // The Rigidbody2D comes after the box, because falling reads this object's Collider2D for
        // its height.
        playerObject.AddComponent<Rigidbody2D>();
        Player player = playerObject.AddComponent<Player>();
        player.anim = playerObject.AddComponent<Animator>();
        // The offset of 0.2 times the scale of 5 puts the muzzle 1 unit ahead. When the player
        // turns, the scale becomes -5 and the muzzle sits 1 unit behind his old front.
        player.muzzle = Child("muzzle", player.transform, 0.2f);
        // Each pool holds an inactive prefab whose name and tag are the bullet kind, such as
        // "CSSBullet". The tests count fired bullets by that tag.
        player.pool = New("pool", 0, 0).AddComponent<PlayerBulletPool>();
        player.pool.cssPrefab = Prefab<PlayerBullet>("CSSBullet");
        player.htmlPool = New("htmlPool", 0, 0).AddComponent<HTMLBulletPool>();
        player.htmlPool.htmlPrefab = Prefab<HTMLBullet>("HTMLBullet");
        player.jsPool = New("jsPool", 0, 0).AddComponent<JSBulletPool>();
        player.jsPool.jsPrefab = Prefab<JSBullet>("JSBullet");
        player.javaPool = New("javaPool", 0, 0).AddComponent<JavaBulletPool>();
        player.javaPool.javaPrefab = Prefab<JavaBullet>("JavaBullet");
        player.phpPool = New("phpPool", 0, 0).AddComponent<PHPBulletPool>();
        player.phpPool.phpPrefab = Prefab<PHPBullet>("PHPBullet");
        // The array is in the order css, html, java, js, php, which is not the order the pools are
        // made in; it matches the order of the tests' Languages.
        player.bullets = new[] { player.pool.cssPrefab, player.htmlPool.htmlPrefab, player.javaPool.javaPrefab, player.jsPool.jsPrefab, player.phpPool.phpPrefab };
        player.cssBulletsTxt = NewText("cssBulletsTxt", false);
        player.htmlBulletsTxt = NewText("htmlBulletsTxt", false);
        player.jsBulletsTxt = NewText("jsBulletsTxt", false);
        player.javaBulletsTxt = NewText("javaBulletsTxt", false);
        player.phpBulletsTxt = NewText("phpBulletsTxt", false);
        // The CSS text starts as the current one, matching CSS as the first bullet.
        player.currentBulletTxt = player.cssBulletsTxt;
        player.surviveTimerTxt = NewText("surviveTimerTxt", false);
        player.shieldTimerTxt = NewText("shieldTimerTxt", false);
        player.damageTimerTxt = NewText("damageTimerTxt", false);
        // The bonus icons stay hidden until a bonus is taken.
        player.shieldIcon = New("shieldIcon", 0, 0, "Untagged", false).AddComponent<Image>();
        player.damageIcon = New("damageIcon", 0, 0, "Untagged", false).AddComponent<Image>();
        player.lifeBar = New("playerLifeBar", 0, 0).AddComponent<Slider>();

        // Loic starts off screen at x = 12, beyond the walls at 10 and 11; his solid box is 1 wide
        // and 2 high.
        Loic loic = New("Loic", 12, -3.5f, "Loic").AddComponent<Loic>();
        Box(loic.gameObject, 1, 2, false);
        // Loic keeps the default scale of 1, so the muzzle is 1 unit to his left, at x = 11 while
        // he stands at 12.
        loic.muzzle = Child("loicMuzzle", loic.transform, -1);
        // The lasers get spLeft and spRight at ±12, and lSpawnPointLeft and lSpawnPointRight sit
        // at ±8.
        loic.spLeft = New("spLeft", -12, -3.5f).transform;
        loic.spRight = New("spRight", 12, -3.5f).transform;
        loic.lSpawnPointLeft = New("lSpawnPointLeft", -8, -3.5f).transform;
        loic.lSpawnPointRight = New("lSpawnPointRight", 8, -3.5f).transform;
        // The name of each problem text, read up to "PB", gives a language, and the tests read it
        // that way; all ten start hidden.
        loic.cssPB1 = NewText("cssPB1", false);
        loic.htmlPB1 = NewText("htmlPB1", false);
        loic.javaPB1 = NewText("javaPB1", false);
        loic.jsPB1 = NewText("jsPB1", false);
        loic.phpPB1 = NewText("phpPB1", false);
        loic.cssPB2 = NewText("cssPB2", false);
        loic.htmlPB2 = NewText("htmlPB2", false);
        loic.javaPB2 = NewText("javaPB2", false);
        loic.jsPB2 = NewText("jsPB2", false);
        loic.phpPB2 = NewText("phpPB2", false);
        // The timer is the one text active from the start, and it shows its own name until set.
        loic.timerTxt = NewText("timerTxt", true);
        loic.lifeBar = New("loicLifeBar", 0, 0).AddComponent<Slider>();
        loic.shieldBar = New("shieldBar", 0, 0).AddComponent<Slider>();
        loic.basicPool = New("basicPool", 0, 0).AddComponent<BasicBulletPool>();
        loic.basicPool.basicPrefab = Prefab<BasicBullet>("BasicBullet");
        loic.followBullet = Prefab<FollowBullet>("FollowBullet");
        // The reference is set on the prefab, so any Instantiate copy, which clones components
        // field by field, points at the same Player.
        loic.followBullet.GetComponent<FollowBullet>().player = player;
        // The pc is a trigger at x = -4 tagged "Ordi", so the player walks through it instead of
        // resting on it.
        loic.pc = Box(New("pc", -4, -3.5f, "Ordi"), 1, 1, true).gameObject;
        // The platforms are 3 wide and 0.5 high at y = -1.5, so their tops are at -1.25. A player
        // resting there is centred at -1.25 + 0.5 = -0.75.
        loic.plateform1 = Box(New("plateform1", -5, -1.5f), 3, 0.5f, false).gameObject;
        loic.plateform2 = Box(New("plateform2", 5, -1.5f), 3, 0.5f, false).gameObject;
        // The active walls at ±13 are kept by Loic. The inactive walls at ±10, tagged GoRight and
        // GoLeft, go only to the two lasers.
        loic.wall1 = Wall("wall1", 13, "WallOut1", true);
        loic.wall2 = Wall("wall2", -13, "WallOut2", true);
        GameObject wallLeft = Wall("wallLeft", -10, "GoRight", false);
        GameObject wallRight = Wall("wallRight", 10, "GoLeft", false);
        // Both lasers are triggers on the ground line (y = -3.5) and start inactive. They share
        // the same walls and spawn points.
        loic.damageBuffLaser = Box(New("damageBuffLaser", 0, -3.5f, "DBLaser", false), 1, 0.5f, true).gameObject;
        Laser laser = loic.damageBuffLaser.AddComponent<Laser>();
        laser.wallLeft = wallLeft;
        laser.wallRight = wallRight;
        laser.spLeft = loic.spLeft;
        laser.spRight = loic.spRight;
        loic.protectBuffLaser = Box(New("protectBuffLaser", 0, -3.5f, "PBLaser", false), 1, 0.5f, true).gameObject;
        ProtectLaser protectLaser = loic.protectBuffLaser.AddComponent<ProtectLaser>();
        protectLaser.wallLeft = wallLeft;
        protectLaser.wallRight = wallRight;
        protectLaser.spLeft = loic.spLeft;
        protectLaser.spRight = loic.spRight;

        // Two more active walls named "WallOut" stand at ±11 and are held by no field.
        Wall("WallOut", -11, "WallOut", true);
        Wall("WallOut", 11, "WallOut", true);

        // Thierry and his spawn point start at y = -10, below the ground and out of view.
        Thierry thierry = New("Thierry", 0, -10).AddComponent<Thierry>();
        thierry.spawnPoint = New("spawnPoint", 0, -10).transform;
        thierry.dialogue = New("dialogue", 0, 0, "Untagged", false).AddComponent<Image>();
        thierry.question = NewText("question", false);
    }

    /// <summary>
    /// Every helper builds through here, so each object gets a position, a tag ("Untagged" by
    /// default) and an active flag.
    /// </summary>
    static GameObject New(string name, float x, float y, string tag = "Untagged", bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.tag = tag;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// The size is in world units and is not scaled by the object's localScale.
    /// </summary>
    static Collider2D Box(GameObject gameObject, float width, float height, bool trigger)
    {
        Collider2D box = gameObject.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    // Tall: 20 high, centred on y = 0.
    static GameObject Wall(string name, float x, string tag, bool active)
    {
        // A 20-high box centred on y = 0 spans y from -10 to 10.
        return Box(New(name, x, 0, tag, active), 1, 20, true).gameObject;
    }

    // One unit in front of an owner whose localScale.x is offset / 1.
    static Transform Child(string name, Transform parent, float offset)
    {
        // The parent is set before the offset, so the offset is read against the parent's position
        // and scale.
        Transform child = new GameObject(name).transform;
        child.parent = parent;
        child.localPosition = new Vector3(offset, 0, 0);
        return child;
    }

    // An inactive object with its script, its tag and a small trigger box, which the pools copy.
    static GameObject Prefab<T>(string tag) where T : MonoBehaviour, new()
    {
        // The prefab is inactive, so only its copies can show; its name and tag are the same
        // string.
        GameObject prefab = New(tag, 0, 0, tag, false);
        prefab.AddComponent<T>();
        Box(prefab, 0.5f, 0.5f, true);
        return prefab;
    }

    static Button NewButton(string name)
    {
        // A button needs no position, tag or active flag, so it skips New.
        return new GameObject(name).AddComponent<Button>();
    }

    // A Text holds its own name until the code sets it.
    static Text NewText(string name, bool active)
    {
        // Every text is placed at the origin.
        Text text = New(name, 0, 0, "Untagged", active).AddComponent<Text>();
        text.text = name;
        return text;
    }
}
