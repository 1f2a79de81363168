/*
 * Calls the game's helper and manager classes directly and checks what each offers its callers.
 * Each test first sets a known state with Play.Reset, Play.StartGame or Play.Load. It then reads
 * results back by hierarchy path with Play.Find, through the game's singletons, or by searching
 * the printed text in Play.Output.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the game's code offers its own callers.</summary>
public class CodeTests
{
    /// <summary>
    /// An OK box has only an OK button. A yes/no box closed from code answers no, and one clicked
    /// yes answers yes. Closing an OK box from code still runs its callback.
    /// </summary>
    [Fact]
    public void AlertBoxesRunTheirCallbackAndCloseWithTheNegativeAnswer()
    {
        Play.StartGame();
        List<string> answers = new List<string>();
        AlertBoxUI.CreateWithOk("ok?", box => answers.Add("ok"));
        Assert.Null(Play.Find("Canvas/AlertBoxUI(Clone)/yesButton"));
        Play.Click("Canvas/AlertBoxUI(Clone)/okButton");
        Assert.Null(Play.Find("Canvas/AlertBoxUI(Clone)"));

        // Pausing first lets the last asserts show that closing boxes puts the game back to START
        // with a time scale of 1.
        Play.Game.playerState = PLAYER_STATE.PAUSE;
        Time.timeScale = 0;
        AlertBoxUI.CreateWithYesNo("yes?", box => answers.Add("yes"), box => answers.Add("no")).Close();
        // One frame passes so that the box closed above, whose Destroy waits for the end of the
        // frame, is gone before the next box takes the same path.
        Engine.Frame();
        AlertBoxUI.CreateWithYesNo("yes?", box => answers.Add("yes"), box => answers.Add("no"));
        Assert.Null(Play.Find("Canvas/AlertBoxUI(Clone)/okButton"));
        Play.Click("Canvas/AlertBoxUI(Clone)/yesButton");
        AlertBoxUI.CreateWithOk("ok?", box => answers.Add("ok")).Close();

        // Trace: the clicked OK box adds ok, the closed yes/no box adds no, the clicked yes box
        // adds yes, and the closed OK box adds ok.
        Assert.Equal(new[] { "ok", "no", "yes", "ok" }, answers);
        Assert.Equal(PLAYER_STATE.START, Play.Game.playerState);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Two OK boxes are shown, upper last. Each Escape followed by a frame must destroy only the
    /// topmost box still shown.
    /// </summary>
    [Fact]
    public void EscapeClosesOnlyTheTopShownPanel()
    {
        Play.StartGame();
        Play.Game.playerState = PLAYER_STATE.END;
        AlertBoxUI lower = AlertBoxUI.CreateWithOk("lower", null);
        AlertBoxUI upper = AlertBoxUI.CreateWithOk("upper", null);
        lower.Show(true);
        upper.Show(true);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();

        // UnityEngine.Object's overloaded == counts a destroyed object as null. Assert.Null checks
        // only the plain reference and would miss this.
        Assert.True(upper == null);
        Assert.False(lower == null);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(lower == null);
    }

    /// <summary>
    /// GetPool returns the pool that ReadyPool built for that name, and null for an unknown name.
    /// </summary>
    [Fact]
    public void PoolsAreBuiltOnceAndHandOutTheirClonesInARing()
    {
        Play.Load(1);
        ObjectPool pool = ObjectPoolManager.Instance.ReadyPool("star", 3);
        Assert.Same(pool, ObjectPoolManager.Instance.GetPool("star"));
        Assert.Null(ObjectPoolManager.Instance.GetPool("nothing"));

        GameObject first = pool.NewActive(new Vector3(1, 2, 0), Quaternion.identity);
        GameObject second = pool.NewActive(Vector3.zero, Quaternion.identity);
        pool.NewActive(Vector3.zero, Quaternion.identity);

        Assert.True(first.activeSelf);
        Assert.Equal(new Vector3(1, 2, 0), first.transform.position);
        Assert.NotSame(first, second);
        // With three clones, calls one to three hand out clones 0, 1 and 2, so the fourth call
        // wraps back to the first.
        Assert.Same(first, pool.NewActive(Vector3.zero, Quaternion.identity));
        Assert.Equal("star(Clone)", first.name);
    }

    [Fact]
    public void GameConfigAnglesAndChance()
    {
        Play.StartGame();
        // The expected angles, in radians, run clockwise on screen from the positive x axis: down
        // is 0.5π, left is π and up is 1.5π, each checked to four decimals.
        Assert.Equal(Mathf.PI * 1.5f, GameConfig.getAngle(Vector2.zero, new Vector2(0, 1)), 4);
        Assert.Equal(Mathf.PI * 0.5f, GameConfig.getAngle(Vector2.zero, new Vector2(0, -1)), 4);
        Assert.Equal(Mathf.PI, GameConfig.getAngle(Vector2.zero, new Vector2(-1, 0)), 4);
        Assert.True(GameConfig.probability());
    }

    [Fact]
    public void UtilConvertsAndMeasures()
    {
        Play.Reset();
        // The encrypted text must differ from the input and decrypt back to it. Malformed input
        // must make Decrypt raise FormatException.
        string secret = Util.Encrypt("stars=20");
        Assert.NotEqual("stars=20", secret);
        Assert.Equal("stars=20", Util.Decrypt(secret));
        Assert.Throws<System.FormatException>(() => Util.Decrypt("not base64!"));

        Assert.Equal("1,0.5,0,1", Util.ColorToString(new Color(1, 0.5f, 0, 1)));
        // Nine digits are read as three channels, 255, 128 and 0, left on the 0-255 scale with
        // alpha 1. A comma list without alpha gets alpha 0.
        Color c = Util.StringToColor("255128000");
        Assert.Equal(new Color(255, 128, 0, 1), c);
        Assert.Equal(new Color(1, 0.5f, 0, 0), Util.StringToColor("1,0.5,0"));

        // Angle is in degrees, so straight up from the origin is 90; two zero vectors must give 0.
        Assert.Equal(90, Util.Angle(Vector2.zero, new Vector2(0, 1)), 3);
        Assert.Equal(90, Util.GetAngle(new Vector2(1, 0), 90), 3);
        Assert.Equal(0, Util.GetAngle(Vector2.zero, Vector2.zero));
        Assert.True(Util.ApproximatelyObject(Vector3.one, Vector3.one));
        Assert.False(Util.ApproximatelyObject(Vector3.one, Vector3.zero));
        // The midpoint of the two points: ((2+4)/2, (4+8)/2, (6+10)/2).
        Assert.Equal(new Vector3(3, 6, 8), Util.FindCenter(new[] { new Vector3(2, 4, 6), new Vector3(4, 8, 10) }));

        int[] values = { 50, 50 };
        // The first of two equal values stays, and the second must become a value from 1 to 11.
        Util.FindDuplicateValue(values);
        Assert.Equal(50, values[0]);
        Assert.InRange(values[1], 1, 11);

        List<Vector3> grid = new List<Vector3>();
        Util.GridInit(grid);
        // 729 = 9 × 9 × 9 points, the last at (8, 8, 8).
        Assert.Equal(729, grid.Count);
        Assert.Equal(new Vector3(8, 8, 8), grid[728]);
    }

    [Fact]
    public void UtilTimesDeviceNetworkPathsAndRendererColours()
    {
        Play.Reset();
        // Times are in seconds: a moment two seconds ago must measure 1.9 to 2.5 s, and
        // getCurrentTickSecs must match DateTime ticks (100 ns each) divided by 10^7 to within one
        // second.
        Assert.InRange(Util.getGapTime(System.DateTime.Now.AddSeconds(-2)), 1.9, 2.5);
        Assert.InRange(Util.getCurrentTickSecs() - System.DateTime.Now.Ticks / 1e7, -1, 1);
        Assert.InRange(Util.getDurationFrom(System.DateTime.Now.AddSeconds(-2).Ticks / 1e7), 1.9, 2.5);
        Screen.SetResolution(794, 1280, true);
        Assert.Equal(5, Util.getDevicePtAdjustValue(10), 3);
        Assert.Equal(Util.getNetworkStatus() != 0, Util.IsNetworkAvailable());

        // On Android, the default platform, the document file sits beside the files folder of
        // persistentDataPath; on IPhonePlayer it sits inside that folder.
        string files = Application.persistentDataPath;
        Assert.Equal(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(files), "UserData.dat"), Util.pathForDocumentsFile("UserData.dat"));
        Assert.Equal(files + "/", Util.GetDocumentsPath());
        Assert.Equal(System.IO.Path.Combine(Application.streamingAssetsPath, "map"), Util.GetResourcesStreamingAssetsPath("map"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Equal(System.IO.Path.Combine(files, "UserData.dat"), Util.pathForDocumentsFile("UserData.dat"));

        GameObject go = new GameObject("cube");
        // The colour-only overload must reach materials[1] and the "_Color" overload materials[0].
        // A null object must not throw.
        go.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
        Util.SetObjectRendererColor(go, Color.red);
        Assert.Equal(Color.red, go.GetComponent<Renderer>().materials[1].color);
        Util.SetObjectRendererColor(go, "_Color", Color.blue);
        Assert.Equal(Color.blue, go.GetComponent<Renderer>().materials[0].color);
        Util.SetObjectRendererColor(null, Color.red);
    }

    [Fact]
    public void SoundFollowsTheSettings()
    {
        Play.Load(1);
        Play.Wait(0.1f);
        AudioSource[] effects = Play.Find("SoundManager").GetComponents<AudioSource>();
        AudioSource music = Play.Find("SoundManager/bgm").GetComponent<AudioSource>();

        // SOUND_04 plays on the fourth AudioSource with clip fx_sound_04. With effects off,
        // SOUND_05 must stay silent on the fifth.
        SoundManager.Instance.play(SoundManager.SoundID.SOUND_04);
        Assert.True(effects[3].isPlaying);
        Assert.Equal("fx_sound_04", effects[3].clip.name);
        Play.Game.User.enableEffectSound = false;
        SoundManager.Instance.play(SoundManager.SoundID.SOUND_05);
        Assert.False(effects[4].isPlaying);

        SoundManager.Instance.BgmPause();
        Assert.False(music.isPlaying);
        SoundManager.Instance.BgmResume();
        Assert.True(music.isPlaying);
        // A pause and resume while music is disabled leave it stopped, and re-enabling alone
        // doesn't restart it; only BgmPlay does.
        Play.Game.User.enablebgmSound = false;
        SoundManager.Instance.BgmPause();
        SoundManager.Instance.BgmResume();
        Assert.False(music.isPlaying);
        Play.Game.User.enablebgmSound = true;
        SoundManager.Instance.BgmResume();
        Assert.False(music.isPlaying);
        SoundManager.Instance.BgmPlay("bgm_01");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void MultiSpriteSwapsSpritesAndIconPreviewMakesAnImagePerIcon()
    {
        Play.Reset();
        Sprite[] sprites = { new Sprite(), new Sprite() };
        GameObject go = new GameObject("sprite");
        // Attach enables a component only on an active object. So all three components are added
        // and filled while the object is inactive, then activated together.
        go.SetActive(false);
        Image image = go.AddComponent<Image>();
        MultiSprite multi = go.AddComponent<MultiSprite>();
        IconPreview preview = go.AddComponent<IconPreview>();
        multi.sprites = sprites;
        preview.icons = sprites;
        go.SetActive(true);

        Assert.Same(sprites[0], image.sprite);
        multi.ChangeSprite(1);
        Assert.Same(sprites[1], image.sprite);
        Image other = new GameObject("other").AddComponent<Image>();
        // ImageSetting retargets MultiSprite, so index 1 now picks the second entry of the new
        // list, sprites[0], for other.
        multi.ImageSetting(other, new[] { sprites[1], sprites[0] });
        multi.ChangeSprite(1);
        Assert.Same(sprites[0], other.sprite);
        multi.ChangeSprite2(other, sprites, 1);
        Assert.Same(sprites[1], other.sprite);

        // One child per icon, named icon plus its index: with two icons, icon1 shows the second
        // icon and there is no icon2.
        Assert.Same(sprites[1], go.transform.Find("icon1").GetComponent<Image>().sprite);
        Assert.Null(go.transform.Find("icon2"));
    }

    [Fact]
    public void LogPrintsTheLevelsThatAreOnAndJson()
    {
        Play.Reset();
        LOG.d("hello");
        // After DEBUG_ERROR is set, the two "hidden" lines must not print, while "broken" prints
        // as an Error line. jsonLog prints the label, a colon and the object as JSON.
        LOG.SetDebugLoggingLevel(LOG.DebugLevel.DEBUG_ERROR);
        LOG.d("hidden");
        LOG.w("hidden");
        LOG.e("broken");
        LOG.jsonLog("user", new UserData { starCount = 7 });

        Assert.Contains("Info : hello", Play.Output);
        Assert.Contains("Error : broken", Play.Output);
        Assert.DoesNotContain("hidden", Play.Output);
        Assert.Contains("user:{", Play.Output);
        Assert.Contains("\"starCount\":7", Play.Output);
    }

    [Fact]
    public void EnemyManagerGroupsByForceAndCreatesItems()
    {
        Play.Load(1);
        Play.Wait(0.1f);
        Enemy[] enemies = { new GameObject("a").AddComponent<Enemy>(), new GameObject("b").AddComponent<Enemy>(), new GameObject("c").AddComponent<Enemy>() };
        enemies[2].force = Force.Enemy;
        // The two enemies whose force is left alone must land under Force.Plyaer. Each force's
        // list keeps the order in which NewEnemy received them.
        foreach (Enemy e in enemies) EnemyManager.Instance.NewEnemy(e);

        Assert.Equal(new[] { enemies[0], enemies[1] }, EnemyManager.Instance.forceTable[Force.Plyaer]);
        Assert.Equal(new[] { enemies[2] }, EnemyManager.Instance.forceTable[Force.Enemy]);

        EnemyManager.Instance.CreateItem("star", null, new Vector3(3, 4, 0));
        GameObject star = GameObject.Find("star(Clone)");
        Assert.Equal(new Vector3(3, 4, 0), star.transform.position);
    }
}
