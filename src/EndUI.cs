/*
 * Runs the end-of-game panel. On first wake it finds its child buttons and texts and wires their
 * clicks. Each time it is enabled it shows or hides the retry button from GameManager's bTry flag
 * and refreshes the score labels. Home returns to UIManager's ready state and hides the panel,
 * while retry and add-star hand off to AdsManager reward ads.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class EndUI : MonoBehaviour
{
    Transform trans;

    Button HomeButton;
    Button ReTryButton;
    Button AddStarButton;

    Text textGameOver;
    Text textBestScore;
    Text textCurrentScore;

    private void Awake()
    {
        // Awake runs before the first OnEnable, so the lookups exist when OnEnable touches
        // ReTryButton.
        Init();
    }
    private void OnEnable()
    {
        if(Singleton<GameManager>.Instance.bTry)
        {
            ReTryButton.gameObject.SetActive(false);
        }
        else
        {
            ReTryButton.gameObject.SetActive(true);
        }
        Active(true);
    }
    void Init()
    {
        trans = GetComponent<Transform>();
        // Find matches child names, so renaming a child breaks this lookup.
        HomeButton = trans.Find("HomeButton").GetComponent<Button>();
        ReTryButton = trans.Find("ReTryButton").GetComponent<Button>();
        AddStarButton = trans.Find("AddStarButton").GetComponent<Button>();

        textGameOver = trans.Find("message").GetComponent<Text>();

        textBestScore = trans.Find("BestScore").GetComponent<Text>();
        textCurrentScore = trans.Find("CurrentScore").GetComponent<Text>();

        HomeButton.onClick.AddListener(delegate ()
        {
            HomeButtonClick();
        });
        ReTryButton.onClick.AddListener(delegate ()
        {
            ReTryButtonClick();
        });
        AddStarButton.onClick.AddListener(delegate ()
        {
            AddStarButtonClick();
        });
    }
    public void Active(bool bActive)
    {
        // When the panel is inactive, activating it runs OnEnable, which calls back here once more
        // before the labels below are set.
        gameObject.SetActive(bActive);
        
        textBestScore.text = "BestScore\n" + Singleton<GameManager>.Instance.getBestScore;
        textCurrentScore.text = "Score\n" + Singleton<GameManager>.Instance.getCurrentScore;
    }
    void HomeButtonClick()
    {
        Singleton<UIManager>.Instance.GameReady();
        Close();
    }
    void ReTryButtonClick()
    {
        Singleton<AdsManager>.Instance.ShowRewardVideo();
    }
    void AddBallButtonClick()
    {
        Singleton<GameManager>.Instance.AddBall_Ten();
    }
    void AddStarButtonClick()
    {
        Singleton<AdsManager>.Instance.ShowRewardedAd();
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
