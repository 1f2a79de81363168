/*
 * Finds the canvas parts by tag and child name in Awake, then switches screens by spawning prefabs
 * under the canvas through GameConfig.Create. It also plays paired animations on the background,
 * the PlayerGen frame and DefaultUI. GameStart plays the forward set of the three animations and
 * GameReady the rewind set.
 */
using UnityEngine;


public class UIManager : Singleton<UIManager>
{
    private GameObject      RootRectTrans;


    public DefaultUI        DefaultUI;
    public EndUI            EndUI;
    public IntensifyUI      IntensifyUI;

    GameObject              playerFrame;
    private GameObject      bg;

    private Animation       bgAni;
    private Animation       defaultAni;
    private Animation       playGenAni;

    public UIManager()
    {

    }

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Needs an object tagged Canvas with children DefaultUI, EndUI, PlayerGen and Bg;
        // IntensifyUI is not assigned here.
        RootRectTrans = GameObject.FindGameObjectWithTag("Canvas").gameObject;
        DefaultUI = RootRectTrans.transform.Find("DefaultUI").GetComponent<DefaultUI>();
        EndUI = RootRectTrans.transform.Find("EndUI").GetComponent<EndUI>();

        playerFrame = RootRectTrans.transform.Find("PlayerGen").gameObject;
        bg = RootRectTrans.transform.Find("Bg").gameObject;

        bgAni       = bg.GetComponent<Animation>();
        defaultAni  = DefaultUI.GetComponent<Animation>();
        playGenAni  = playerFrame.GetComponent<Animation>();

        FirstUI();
    }

    public void DefaultUI_Update()
    {
        DefaultUI.UpdateStar();
    }

    // 처음 UI
    public void FirstUI()
    {
        GameConfig.Create("ReadyUI", RootRectTrans.transform, Vector3.zero);
    }

    public void GameStart()
    {
        DefaultUI.UpdateScore();
        DefaultUI.UpdateBallCount();
        AniPlay_action();
    }

    public void GameReady()
    {
        GameConfig.Create("ReadyUI", RootRectTrans.transform, Vector3.zero);

        // An interstitial ad is shown when challengeCount is a multiple of 5, including 0.
        if (GameManager.Instance.challengeCount % 5 == 0)
        {
            AdsManager.Instance.ShowInterstitialAd();
        }

        AniRewind_action();
    }

    public void GameEnd(bool active)
    {
        // EndUI is shown or hidden in place rather than spawned.
        EndUI.gameObject.SetActive(active);
    }

    public void IntensifyPopup()
    {
        GameConfig.Create("IntensifyUI", RootRectTrans.transform, Vector3.zero);
    }

    private void AniRewind_action()
    {
        bgAni.Play("BgRewind_ani");
        playGenAni.Play("CannonGenRewind_ani");
        defaultAni.Play("DefalutRewindUI_ani");
    }

    private void AniPlay_action()
    {
        bgAni.Play("BgPlay_ani");
        playGenAni.Play("CannonGen_ani");
        defaultAni.Play("DefalutUI_ani");
    }

    public void OptionActive()
    {
        GameConfig.Create("OptionUI", RootRectTrans.transform, Vector3.zero);
        // A zero timeScale also halts frame-time movement such as Player.Move until it is set
        // back.
        Time.timeScale = 0;
    }
}
