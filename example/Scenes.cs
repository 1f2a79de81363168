// The host's part (stand-in for Unity's editor data, not Unity): the two scenes and the Resources, with only
// the objects, components, names, tags and sizes that the game's scripts look up. Sprites and audio clips
// are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers scene 0, scene 1 and the Resources.</summary>
    public static void Register()
    {
        // Only the builders are stored here; Engine.Load runs one each time its index is loaded.
        Engine.scenes[0] = Intro;
        Engine.scenes[1] = Game;
        // Starting from an empty table makes every path map to an object built in this call.
        Engine.resources.Clear();
        GameObject root = new GameObject("Resources");
        // The root survives scene loads and stays inactive, so the prefabs under it get no Start,
        // Update or trigger messages; Instantiate copies a prefab's own active flag, which nothing
        // here turns off, and gives the copy no parent, so clones do run.
        Object.DontDestroyOnLoad(root);
        root.SetActive(false);

        GameObject ball = Prefab(root, "Ball", 30, 30);
        // The field points at the prefab's own transform; Instantiate remaps references inside the
        // copied tree, so each clone's trans is the clone's transform.
        ball.AddComponent<Player>().trans = ball.transform;
        ball.AddComponent<Image>();
        ball.AddComponent<TrailRenderer>();
        ball.AddComponent<Rigidbody2D>();
        Label(ball, "num", "");

        GameObject enemy = Prefab(root, "Enemy", 100, 100);
        // Bomb destroys only objects carrying this tag.
        enemy.tag = "Enemy";
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<Image>();
        enemy.AddComponent<Animation>();
        enemy.AddComponent<AudioSource>();
        Label(enemy, "num", "");

        // The two arrays pair by index, and each name serves as both resource path and tag: index
        // 1 gives "Prefabs/addBall", tagged "addBall", of type BALL.
        string[] items = { "star", "addBall", "time", "speedUp", "blind", "bbomb" };
        ITEM_TYPE[] itemTypes = { ITEM_TYPE.STAR, ITEM_TYPE.BALL, ITEM_TYPE.TIME, ITEM_TYPE.SPEED, ITEM_TYPE.BLIND, ITEM_TYPE.BOMB };
        for (int i = 0; i < items.Length; i++)
        {
            GameObject item = Prefab(root, items[i], 60, 60);
            item.tag = items[i];
            item.AddComponent<Item>().itemType = itemTypes[i];
            item.AddComponent<Image>();
        }

        string[] effects = { "explode", "Get_bomb", "Get_ball", "Get_speed", "Get_star", "Get_time", "Get_blind" };
        ITEM_TYPE[] effectTypes = { ITEM_TYPE.EXPLODE, ITEM_TYPE.BOMB, ITEM_TYPE.BALL, ITEM_TYPE.SPEED, ITEM_TYPE.STAR, ITEM_TYPE.TIME, ITEM_TYPE.BLIND };
        for (int i = 0; i < effects.Length; i++)
            Prefab(root, effects[i], 0, 0).AddComponent<Effect_Destroy>().itemType = effectTypes[i];

        GameObject ready = Prefab(root, "ReadyUI", 0, 0);
        ready.AddComponent<ReadyUI>();
        Label(Button(ready, "StartButton"), "Text", "START");

        GameObject intensify = Prefab(root, "IntensifyUI", 0, 0);
        intensify.AddComponent<IntensifyUI>();
        // Nests star under IntensifyButton, so the label sits at IntensifyButton/star/message.
        Label(Node("star", Button(intensify, "IntensifyButton")), "message", "");
        Button(intensify, "closeButton");
        Label(Node("BallImage", intensify), "num", "");
        Label(intensify, "probability", "");

        GameObject option = Prefab(root, "OptionUI", 0, 0);
        option.AddComponent<OptionUI>();
        foreach (string name in new[] { "EFFECTSound", "BGMSound" })
        {
            GameObject sound = Button(option, name);
            // Two sprites per sound button, and the caption drops "Sound": EFFECTSound is
            // captioned EFFECT.
            sound.AddComponent<MultiSprite>().sprites = new[] { new Sprite(), new Sprite() };
            Label(sound, "Text", name.Replace("Sound", ""));
        }
        Label(Button(option, "closeButton"), "Text", "Close");

        GameObject alert = Prefab(root, "AlertBoxUI", 0, 0);
        alert.AddComponent<AlertBoxUI>();
        Label(Button(alert, "okButton"), "Text", "OK");
        Label(Button(alert, "yesButton"), "Text", "Yes");
        Label(Button(alert, "noButton"), "Text", "No");
        Label(alert, "message", "");

        // Registers Audio/effect/fx_sound_01 through fx_sound_08, then the one bgm clip.
        for (int i = 1; i <= 8; i++) Clip("Audio/effect/fx_sound_0" + i);
        Clip("Audio/bgm/bgm_01");
    }

    /// <summary>Scene 0: the intro, with its two ad buttons.</summary>
    static void Intro()
    {
        // IntroScene is made first so its methods can be wired to the buttons below.
        IntroScene intro = new GameObject("IntroScene").AddComponent<IntroScene>();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        Label(canvas, "state", "");
        // A click on this button runs Button.OnPointerClick, which invokes onClick and so reaches
        // this method.
        Button(canvas, "Interstitial_Button").GetComponent<Button>().onClick.AddListener(intro.interstitial_Button);
        Button(canvas, "Reward_Button").GetComponent<Button>().onClick.AddListener(intro.reward_Button);
    }

    /// <summary>Scene 1: the game. GameManager comes first so the save is loaded before the HUD reads it.</summary>
    static void Game()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        Camera cam = camera.AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("UIManager").AddComponent<UIManager>();
        new GameObject("EnemyManager").AddComponent<EnemyManager>();
        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<SoundManager>();
        // Eight sources on SoundManager itself and one more on its child bgm.
        for (int i = 0; i < 8; i++) sound.AddComponent<AudioSource>();
        Node("bgm", sound).AddComponent<AudioSource>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("MainScene").AddComponent<MainScene>();

        // A Screen Space - Camera canvas: one canvas unit is one screen pixel, origin at the bottom left.
        GameObject canvas = new GameObject("Canvas");
        canvas.tag = "Canvas";
        canvas.AddComponent<Canvas>();
        // orthographicSize is half the view height in world units, so unit is world units per
        // pixel: a size of 5 on a 1000-pixel-high screen gives 0.01.
        float unit = 2 * cam.orthographicSize / Screen.height;
        canvas.transform.localScale = new Vector3(unit, unit, unit);
        // The screen's bottom-left corner in world space becomes canvas point (0, 0).
        canvas.transform.position = cam.ScreenToWorldPoint(Vector3.zero);

        Label(canvas, "state", "");
        Node("Bg", canvas).AddComponent<Animation>();

        GameObject hud = Node("DefaultUI", canvas);
        hud.AddComponent<DefaultUI>();
        hud.AddComponent<Animation>();
        foreach (string name in new[] { "Option_Button", "Pause_Button", "UpGrade_Button", "Exit_Button" })
            Button(hud, name);
        GameObject pause = Node("PauseImage", hud);
        pause.AddComponent<Image>();
        Label(pause, "message", "");
        Button(pause, "Restart_Button");
        Label(Node("star", hud), "count", "");
        Label(hud, "Score", "0");
        Label(Node("ball", hud), "count", "0/20");

        GameObject end = Node("EndUI", canvas);
        end.AddComponent<EndUI>();
        Label(Button(end, "HomeButton"), "Text", "Home");
        Label(Button(end, "ReTryButton"), "Text", "ReTry");
        Label(Button(end, "AddStarButton"), "Text", "+1000 stars");
        Label(end, "message", "GAME OVER");
        Label(end, "BestScore", "");
        Label(end, "CurrentScore", "");
        // Inactive when the scene loads, so Engine.Load wakes none of EndUI's components now.
        end.SetActive(false);

        GameObject playerGen = Node("PlayerGen", canvas);
        PlayerGen gen = playerGen.AddComponent<PlayerGen>();
        playerGen.AddComponent<Animation>();
        Node("balls", playerGen);
        // PlayerGen sits at canvas (0, 0) with scale 1, so the blast box, centred at half of
        // endPosX and 700, spans x from 0 to endPosX and y from 250 to 1150 in canvas units.
        GameObject bomb = Node("Bomb", playerGen, GameConfig.endPosX / 2, 700);
        bomb.AddComponent<Bomb>();
        bomb.AddComponent<Collider2D>().size = new Vector2(GameConfig.endPosX, 900);
        // Inactive, so it is left out of trigger checks until shown.
        bomb.SetActive(false);

        // MainFrame and Cannon_image hang under the canvas, not under PlayerGen, and PlayerGen is
        // handed them directly.
        gen.MainFrame = Node("MainFrame", canvas);
        Label(gen.MainFrame, "ballCount", "");
        gen.Cannon_image = Node("Cannon_image", canvas, GameConfig.startPosX, GameConfig.startPosY);
        gen.Cannon_image.AddComponent<Image>();

        Node("EnemyGen", canvas).AddComponent<EnemyGen>();

        GameObject startLine = Node("startLine", canvas, GameConfig.endPosX / 2, GameConfig.startPosY + 40);
        startLine.tag = "startLine";
        // Ten units tall and twice endPosX wide around half of endPosX, the line reaches from
        // minus half of endPosX to one and a half times endPosX.
        startLine.AddComponent<Collider2D>().size = new Vector2(GameConfig.endPosX * 2, 10);
    }

    /// <summary>
    /// Scale and position are set after parenting, so whatever SetParent did, the node ends at (x,
    /// y) with scale 1 in its parent's units.
    /// </summary>
    static GameObject Node(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Registers the object as "Prefabs/" plus name; a zero width adds no collider, and height then
    /// goes unused.
    /// </summary>
    static GameObject Prefab(GameObject root, string name, float width, float height)
    {
        GameObject go = Node(name, root);
        if (width > 0) go.AddComponent<Collider2D>().size = new Vector2(width, height);
        Engine.resources["Prefabs/" + name] = go;
        return go;
    }

    static GameObject Button(GameObject parent, string name)
    {
        GameObject go = Node(name, parent);
        // Button.image finds this Image with GetComponent on the same object.
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        return go;
    }

    static Text Label(GameObject parent, string name, string text)
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Clip(string path)
    {
        // The clip is named by the text after the last slash, "Audio/bgm/bgm_01" giving "bgm_01",
        // and holds one mono sample at 44100 Hz.
        Engine.resources[path] = AudioClip.Create(path.Substring(path.LastIndexOf('/') + 1), 1, 1, 44100, false);
    }
}
