/*
 * Central game controller that owns the saved user data, spawns balls, particles and items from
 * Resources prefabs, and drives the start, pause, retry and game-over flow; its own code reaches
 * it as GameManager.Instance. Awake runs in a fixed order: the path and an empty UserData first,
 * then the encrypted save is loaded, then canvas children are found and the lists created. Spawned
 * balls and items are tracked in listPlayer and listItem, which AllDestroy empties at game over
 * while keeping the ball count for a retry. User data is written back encrypted on quit and on
 * pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.Advertisements;

public class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// Starts at 1 and goes up by one on each GameStart.
    /// </summary>
    public int challengeCount = 1;

    /// <summary>
    /// Upper limit that AddBall checks against currentBallCount. GameStart resets it to 20, and
    /// AddScore raises it by 10 at a time, up to 40.
    /// </summary>
    public int ballMaxCount = 20;

    string filePathUserData;

    public List<Player> listPlayer;

    public List<Item> listItem;

    /// <summary>
    /// Both the index given to the next created ball and the number of balls created since the last
    /// GameStart, which sets it back to 0.
    /// </summary>
    public int currentBallCount;

    /// <summary>
    /// Set by AllDestroy to the number of live balls, so GameReTry can recreate the same number.
    /// </summary>
    public int lastBallCount;

    /// <summary>
    /// True after a retry and false after a fresh GameStart.
    /// </summary>
    public bool bTry;

    public bool bFirst;

    public PLAYER_STATE playerState;

    public ITEM_STATE itemState;

    public Transform Canvas;
    public Transform balls;
    public Transform EnemyGen;
    public PlayerGen PlayerGen;

    public UserData User;

    /// <summary>
    /// The order matters. PathInit must set the path and a non-null User before LoadUserData uses
    /// them, and CanvasInit must create listPlayer before Init iterates it. At this point the list
    /// is still empty, so Init applies no upgrades.
    /// </summary>
    private void Awake()
    {
        // LoadUserData may replace the UserData created here with the one read from disk.
        PathInit();
        LoadUserData();
        CanvasInit();
        Init();
    }
    
    public void PathInit()
    {
        filePathUserData = Util.pathForDocumentsFile("UserData.dat");

        User = new UserData();
    }

    private void Init()
    {
        PlayerEffectActive();
    }

    /// <summary>
    /// These properties forward to User on every access, so they follow whichever UserData
    /// LoadUserData left in place.
    /// </summary>
    public int getCurrentScore { get { return User.currentScore; } set { User.currentScore = value; } }

    public int getBestScore { get { return User.bestScore; }  set { User.bestScore = value; } }

    public int getPower { get { return User.power; } set { User.power = value; } }

    public int getStar { get { return User.starCount; } set { User.starCount = value; } }




    public void CanvasInit()
    {
        // The lookups below depend on the exact child paths under the tagged Canvas. Find returns
        // null for a missing path, and the following GetComponent call would then throw.
        Canvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Transform>(); //태그는 에디터에서 설정할 수 있다.
        balls = Canvas.Find("PlayerGen/balls").GetComponent<Transform>();
        EnemyGen = Canvas.Find("EnemyGen").GetComponent<Transform>();
        PlayerGen = Canvas.Find("PlayerGen").GetComponent<PlayerGen>();

        listPlayer = new List<Player>();
        listItem = new List<Item>();

        Mobile_ResolutionSetting();

        // The game stays frozen from startup until GameStart sets the time scale back to 1.
        Time.timeScale = 0;
    }

    public void Mobile_ResolutionSetting()
    {
        Screen.SetResolution(700, 1280, true); //모바일에서 16:9가 끊기긴 해서 일단 너비를 살짝 줄였다.
    }

    /// <summary>
    /// GenObject spawns the prefab at Vector3.one. Reparenting then overwrites the position with
    /// genPos in the parent's local space, with z forced to 0.
    /// </summary>
    public void CreatePlayer(string objName, Transform parent, Vector3 genPos)
    {
        Object gameObj = Resources.Load("Prefabs/" + objName, typeof(GameObject));
        GameObject obj = GenObject(gameObj as GameObject, Vector3.one);
        Player player = obj.GetComponent<Player>();
        player.trans.SetParent(parent);


        //만들떄 초기화 하는게 더 깔끔할 수도 있지만 종속되어 있는 부분임을 확실히 보여주기 위해 여까지 선언하고main문으로 넘겼다.
        player.trans.localPosition = Vector3.zero; //로컬 obj 객체하고 각오브젝트하고 굉장히 중요하다.
        player.trans.localScale = Vector3.one;
        player.trans.localPosition = new Vector3(genPos.x, genPos.y, 0);

        //플레이어 생성할때 해당 플레이어의 번호를 부여
        player.Init(currentBallCount);
        listPlayer.Add(player);

        //플레이어가 생성될때 마다 번호 부여
        currentBallCount++;
        

    }
    
    public void CreateParticle(string objName, Transform parent, Vector3 genPos)
    {
        
        Object gameObj = Resources.Load("Prefabs/" + objName, typeof(GameObject));
        GameObject obj = GenObject(gameObj as GameObject, Vector3.one);
        
        obj.transform.SetParent(parent);
        obj.transform.localPosition = Vector3.zero; //로컬 obj 객체하고 각오브젝트하고 굉장히 중요하다.
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(genPos.x, genPos.y, 0);
    }
    
    public void CreateAddItem(string objName, Transform parent, Vector3 genPos)
    {
        Object gameObj = Resources.Load("Prefabs/" + objName, typeof(GameObject));
        GameObject obj = GenObject(gameObj as GameObject, Vector3.one);
        Item item = obj.GetComponent<Item>();
        item.transform.SetParent(parent);
        item.transform.localPosition = Vector3.zero; //로컬 obj 객체하고 각오브젝트하고 굉장히 중요하다.
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(genPos.x, genPos.y, 0);

        listItem.Add(item);
    }


    /// <summary>
    /// Instantiates with the manager's own rotation, so spawned objects match how this object is
    /// oriented.
    /// </summary>
    public GameObject GenObject(GameObject genObject, Vector3 pos)
    {
        return Instantiate(genObject, pos, transform.rotation);
    }

    
    /// <summary>
    /// Toggles only between START and PAUSE. In any other state, such as END, the call does
    /// nothing.
    /// </summary>
    public void GamePause()
    {
        if (playerState == PLAYER_STATE.START)
        {
            playerState = PLAYER_STATE.PAUSE;
            Time.timeScale = 0.0f;
        }
        else if (playerState == PLAYER_STATE.PAUSE)
        {
            playerState = PLAYER_STATE.START;
            Time.timeScale = 1.0f;
        }
    }

    public void BBomb()
    {
        StartCoroutine("bbombStart");
    }

    //폭탄 발동 코루틴
    IEnumerator bbombStart()
    {
        PlayerGen.FireBomb(true);
        // WaitForSeconds runs on scaled time, so if the game is paused at this point, the bomb
        // stays active until play resumes.
        yield return new WaitForSeconds(0.5f);
        PlayerGen.FireBomb(false);

    }

    public void GameOver()
    {
        // Prevents a second game-over from clearing the lists again and overwriting lastBallCount
        // with 0.
        if (playerState == PLAYER_STATE.END)
            return;

        playerState = PLAYER_STATE.END;
        // Validates the data so a finished run leaves valid values behind.
        User.CheckValidData();
        AllDestroy();
        UIManager.Instance.GameEnd(true);
    }

    /// <summary>
    /// 재시작하자 마자 이전 볼 카운트 만큼 다시 생성하여 시작할 수 있도록 조절했다!
    /// </summary>
    public void GameReTry()
    {
        UIManager.Instance.EndUI.Close();
        bTry = true;
        playerState = PLAYER_STATE.START;

        // Recreates as many balls as AllDestroy recorded. currentBallCount is not reset here, so
        // their indices continue from the previous run.
        for (int i = 0; i < lastBallCount; i++)
        {
            CreatePlayer("Ball", balls, new Vector3(GameConfig.startPosX, GameConfig.startPosY, 0));
        }
    }

    public void GameStart()
    {
        challengeCount++;
        ballMaxCount = 20;
        Time.timeScale = 1.0f;
        User.currentScore = 0; //score
        currentBallCount = 0; //게임을 시작할때도 시간을 리셋시켜줘야 값이 유효가 되어 오류가 나지 않는다.
        bTry = false;


        playerState = PLAYER_STATE.START;

        // If the list already holds User.maxPlayerCount balls or more, the method returns here.
        // That skips ball creation, the stage reset, the UI start and the upgrade effects,
        // although the score and state have already been reset.
        if (listPlayer.Count >= User.maxPlayerCount)
            return;

        // The spawn count comes from GameConfig.maxPlayerCount, not from the user's own
        // maxPlayerCount.
        for (int i = 0; i < GameConfig.maxPlayerCount; i++)
            CreatePlayer("Ball", balls, new Vector3(GameConfig.startPosX, GameConfig.startPosY, 0));

        EnemyManager.Instance.getStage = 1;

        UIManager.Instance.GameStart();

        // Runs after the new balls exist, so each one receives the current power level.
        PlayerEffectActive();

        
    }
    public void AddBall_Ten()
    {
        User.maxPlayerCount += 10;
    }
    public void AddBall()
    {
        if (currentBallCount >= ballMaxCount)
            return;

        CreatePlayer("Ball", balls, new Vector3(GameConfig.startPosX, GameConfig.startPosY, 0));
        UIManager.Instance.DefaultUI.UpdateBallCount();
    }

    public void AllDestroy()
    {
        // Recorded before the list is cleared, because GameReTry reads this value later.
        lastBallCount = listPlayer.Count;

        if (listPlayer != null)
        {
            for (int i = 0; i < listPlayer.Count; ++i)
                listPlayer[i].DestroyBall();

            listPlayer.Clear();
        }

        if (listItem != null)
        {
            for (int i = 0; i < listItem.Count; ++i)
                listItem[i].DestroyItem();

            listItem.Clear();
        }

        EnemyManager.Instance.AllDeathEnemy();
    }

    public void ItemDestroy(Item item)
    {
        item.Destroy();
        listItem.Remove(item);
    }

    public void RemoveItem(Item item)
    {
        item.DestroyItem();
        listItem.Remove(item);
    }

    public void AddScore()
    {
        User.currentScore++;

        //에너미 몹 31마리 잡을 때마다 플레이어 10마리 씩 늘어나게
        if (User.currentScore % 31 == 0) //나머지 값이 0일때는 전체 값이 곰 값이 클때 즉 값이 31 배수일 때마다 셋팅!
        {
            ballMaxCount += 10;
            if (ballMaxCount >= 40)
            {
                ballMaxCount = 40;
            }
        }

    }

    public void AddStar()
    {
        User.starCount++;
    }

    public void RewardedAddStar()
    {
        User.starCount += GameConfig.rewarded_star;
        UIManager.Instance.DefaultUI_Update();
    }

    public void IntensifyBall()
    {
        int nextpower = GameManager.Instance.User.power;


        // The cost grows with the current power. With multiply 3 and power 2, an attempt costs 6
        // stars. Those stars are deducted whether the roll succeeds or fails.
        if (User.starCount < GameConfig.multiply * nextpower)
        {
            AlertBoxUI.CreateWithOk("a lack of star...", (data) => { return; });
            return;
        }
        User.starCount -= GameConfig.multiply * nextpower;




        // Only a successful roll raises power, and it then reapplies the upgrade to every live
        // ball.
        if (GameConfig.probability() == true)
        {
            User.power++;
            PlayerEffectActive();
            SoundManager.Instance.play(SoundManager.SoundID.SOUND_07);
            AlertBoxUI.CreateWithOk("SUCCESS!!", (data)=>{ return; });
        }
        else
        {
            SoundManager.Instance.play(SoundManager.SoundID.SOUND_08);
            AlertBoxUI.CreateWithOk("FAIL...", (data) => { return; });
        }
        
        UIManager.Instance.DefaultUI_Update();
    }

    private void PlayerEffectActive()
    {
        for (int i = 0; i < listPlayer.Count; ++i)
            listPlayer[i].UpGrade(User.power);
    }
    
    
    void OnApplicationQuit()
    {
        SaveUserData();
    }

    /// <summary>
    /// Saves when the app goes to the background, because on mobile it may be killed without
    /// OnApplicationQuit ever running.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            SaveUserData();
        }
        else
        {
            
        }
    }

    public void InitGameCenter()
    {

    }


    public void InitForMainScene()
    {
    }

    public void LoadUserData()
    {
        // On the first launch there is no file, so the UserData from PathInit is reset with 10 and
        // used without saving.
        if (System.IO.File.Exists(filePathUserData) == false)
        {
            User.Reset(10);
            return;
        }

        try
        {
            System.IO.FileStream st = System.IO.File.Open(filePathUserData, System.IO.FileMode.Open);
            byte[] b = new byte[st.Length];
            st.Read(b, 0, (int)st.Length);
            st.Close();

            byte[] decData = Encryptor.Decrypt(b, "ENCRYPTION_KEY_PLACEHOLDER_32CHR");

            string js = System.Text.Encoding.UTF8.GetString(decData);

            // The importer lets JSON integers fill long fields of UserData. It is registered only
            // for this parse and removed right after.
            ImporterFunc<int, long> intToLongImporter = (int input) => { return System.Convert.ToInt64(input); };
            JsonMapper.RegisterImporter(intToLongImporter);

            User = JsonMapper.ToObject<UserData>(js);

            JsonMapper.UnregisterImporters();

            // Loaded values pass through the same validation as at game over.
            User.CheckValidData();
        }
        catch (JsonException)
        {
            // A corrupt, undecryptable or unparsable file is replaced right away by fresh
            // defaults, so the next launch loads cleanly. Other exceptions, such as IO errors, are
            // not caught here. The failed parse skipped the unregister above, so it runs here.
            JsonMapper.UnregisterImporters();
            User = new UserData();
            User.Reset(10);
            SaveUserData();
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
            // Here decryption failed before the importer was registered. The same
            // reset-and-rewrite recovery applies.
            User = new UserData();
            User.Reset(10);
            SaveUserData();
        }
        catch (System.Runtime.Serialization.SerializationException)
        {
            // Same recovery as the other catches: defaults are written back so the next load does
            // not fail the same way.
            User = new UserData();
            User.Reset(10);
            SaveUserData();
        }

    }

    public void SaveUserData()
    {
        // The existing file is deleted and a new one is created, so no leftover bytes from a
        // longer earlier save remain.
        if (System.IO.File.Exists(filePathUserData) == true)
        {
            System.IO.File.Delete(filePathUserData);
        }

        System.IO.FileStream st = System.IO.File.Create(filePathUserData);

        string js = JsonMapper.ToJson(User);
        byte[] data = System.Text.Encoding.UTF8.GetBytes(js);

        // The same key and UTF-8 JSON format as LoadUserData, and the two must stay in step or the
        // next load falls into its catch blocks.
        byte[] enData = Encryptor.Encrypt(data, "ENCRYPTION_KEY_PLACEHOLDER_32CHR");

        st.Write(enData, 0, enData.Length);
        st.Close();
    }
    

    
    
}
