using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host's scenes and clicks, each test from a fresh start.</summary>
static class Play
{
    static StringWriter output;

    /// <summary>Everything printed since the scene was loaded.</summary>
    public static string Output { get { return output.ToString(); } }

    public static GameManager Game { get { return GameManager.Instance; } }

    /// <summary>Loads a scene as at a first start, with no save file unless one is given.</summary>
    public static void Load(int scene, byte[] save = null)
    {
        Reset();
        if (save != null)
        {
            Directory.CreateDirectory(Engine.dataFolder);
            File.WriteAllBytes(SaveFile, save);
        }
        Scenes.Register();
        SceneManager.LoadScene(scene);
    }

    /// <summary>No objects, the statics as at start-up, a new save folder and the output captured.</summary>
    public static void Reset()
    {
        Engine.Reset();
        foreach (Type t in new[] { typeof(GameManager), typeof(UIManager), typeof(EnemyManager), typeof(SoundManager), typeof(AdsManager), typeof(ObjectPoolManager) })
        {
            Type singleton = typeof(Singleton<>).MakeGenericType(t);
            singleton.GetField("_instance").SetValue(null, null);
            singleton.GetField("applicationIsQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }
        foreach (string ad in new[] { "OnAdClosed", "OnAdRewarded" })
            typeof(GoogleMobileAds.Api.RewardBasedVideoAd).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GoogleMobileAds.Api.RewardBasedVideoAd.Instance, null);
        typeof(BaseUI).GetField("listBaseUI", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Collections.Generic.List<BaseUI>());
        GameConfig.enemySpeed = 0.3f;
        GameConfig.enemyGap = 2.4f;
        GameConfig.probability_02 = 80;
        Screen.SetResolution(720, 1280, true);
        Application.platform = RuntimePlatform.Android;
        LOG.SetDebugLoggingLevel(LOG.DebugLevel.DEBUG_WARN | LOG.DebugLevel.DEBUG_ERROR | LOG.DebugLevel.DEBUG_EXCEPTION | LOG.DebugLevel.DEBUG_INFO);
        Engine.dataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        output = new StringWriter();
        Console.SetOut(output);
    }

    public static string SaveFile { get { return Path.Combine(Engine.dataFolder, "UserData.dat"); } }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
    }

    public static void Click(string path) { Program.Click(path); }

    public static void Touch(float x, float y)
    {
        Engine.Touch(x, y);
        Engine.Frame();
    }

    public static GameObject Find(string path) { return GameObject.Find(path); }

    /// <summary>The text at path, or null when it is not shown.</summary>
    public static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<Text>().text;
    }

    /// <summary>Scene 1 with a game started and the first wave cleared away, so a test sets the field itself.</summary>
    public static void StartGame()
    {
        Load(1);
        Click("Canvas/ReadyUI(Clone)/StartButton");
        Clear();
    }

    /// <summary>Removes every block and item, and holds the next wave back.</summary>
    public static void Clear()
    {
        GameConfig.enemyGap = 1000;
        EnemyManager.Instance.AllDeathEnemy();
        foreach (Item item in Game.listItem) item.Destroy();
        Game.listItem.Clear();
        Engine.Frame();
    }

    public static Enemy Block(float x, float y, int hp)
    {
        EnemyManager.Instance.CreateEnemy("Enemy", Game.EnemyGen, new Vector3(x, y, 0));
        Enemy enemy = EnemyManager.Instance.listEnemy[EnemyManager.Instance.listEnemy.Count - 1];
        enemy.Init(hp);
        return enemy;
    }

    public static Item Drop(string name, float x, float y)
    {
        Game.CreateAddItem(name, Game.EnemyGen, new Vector3(x, y, 0));
        return Game.listItem[Game.listItem.Count - 1];
    }

    public static int Count(string path)
    {
        int n = 0;
        foreach (Text t in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
            if (Program.PathOf(t.transform).StartsWith(path)) n++;
        return n;
    }

    public static int CountObjects(string name)
    {
        int n = 0;
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
            if (t.gameObject.name == name) n++;
        return n;
    }
}
