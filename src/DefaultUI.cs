/*
 * Runs the in-game HUD. On Awake it finds buttons and labels by child path, wires their handlers
 * and hides the pause overlay. Pause and Restart switch between START and PAUSE together with
 * Time.timeScale and the overlay, and each acts only from the opposite state. Option and upgrade
 * hand off to UIManager, and exit opens an AlertBoxUI prompt. The Update methods copy ball, star
 * and score values from GameManager into the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultUI : MonoBehaviour
{
    private RectTransform     rectTrans;
    private Button       optionButton;
    private Button        pauseButton;
    private Button      restartButton;
    private Button      upGradeButton;
    private Button         exitButton;
    private Image           pauseImage;
    private Text              starCount;
    private Text           currentScore;
    private Text             pauseMessage;
    private Text                ballCount;
    /// <summary>
    /// The setter replaces the label object itself, not its text, so UpdateScore then writes into
    /// whatever Text was assigned.
    /// </summary>
    public Text getCurrentScore
    {
        set { currentScore = value; }
        get { return currentScore; }
    }

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        rectTrans       = GetComponent<RectTransform>();
        optionButton    = rectTrans.Find("Option_Button").GetComponent<Button>();
        pauseButton     = rectTrans.Find("Pause_Button").GetComponent<Button>();        
        upGradeButton   = rectTrans.Find("UpGrade_Button").GetComponent<Button>();
        exitButton      = rectTrans.Find("Exit_Button").GetComponent<Button>();
        pauseImage      = rectTrans.Find("PauseImage").GetComponent<Image>();
        starCount       = rectTrans.Find("star/count").GetComponent<Text>();
        currentScore    = rectTrans.Find("Score").GetComponent<Text>();
        ballCount       = rectTrans.Find("ball/count").GetComponent<Text>();
        pauseMessage    = rectTrans.Find("PauseImage/message").GetComponent<Text>();
        // Restart sits under the pause overlay, so it is found from pauseImage rather than from
        // the root.
        restartButton   = pauseImage.transform.Find("Restart_Button").GetComponent<Button>();

        pauseButton.onClick.AddListener(() => { PauseButton    (); });
        restartButton.onClick.AddListener(() => { RestartButton(); });
        optionButton.onClick.AddListener(() => { OptionButton(); });
        upGradeButton.onClick.AddListener(() => { UpGrade(); });
        exitButton.onClick.AddListener(() => { Exit(); });

        pauseMessage.text = "Pause!";
        // Hiding the overlay here makes the HUD open unpaused, and UpdateStar fills in the star
        // count right away.
        pauseImage.gameObject.SetActive(false);

        UpdateStar();
    }
    void PauseButton()
    {
        // Only a running game pauses; a press in HOME, END or an already paused state does
        // nothing.
        if (Singleton<GameManager>.Instance.playerState == PLAYER_STATE.START)
        {
            pauseImage.gameObject.SetActive(true);
            Time.timeScale = 0f;
            Singleton<GameManager>.Instance.playerState = PLAYER_STATE.PAUSE;
        }
    }

    /// <summary>
    /// Mirror of PauseButton: it acts only in PAUSE, hiding the overlay and restoring timeScale to
    /// 1.
    /// </summary>
    void RestartButton()
    {
        if (Singleton<GameManager>.Instance.playerState == PLAYER_STATE.PAUSE)
        {
            pauseImage.gameObject.SetActive(false);
            Time.timeScale = 1;
            Singleton<GameManager>.Instance.playerState = PLAYER_STATE.START;
        }
    }
    void OptionButton()
    {
        Singleton<UIManager>.Instance.OptionActive();
    }
    void UpGrade()
    {
        Singleton<UIManager>.Instance.IntensifyPopup();
    }

    void Exit()
    {
        // Pauses before asking; No restores the state and timeScale from before the prompt (a
        // paused, ended or not yet started game stays so), and Yes quits.
        PLAYER_STATE state = Singleton<GameManager>.Instance.playerState;
        float timeScale = Time.timeScale;
        Time.timeScale = 0f;
        Singleton<GameManager>.Instance.playerState = PLAYER_STATE.PAUSE;
        AlertBoxUI.CreateWithYesNo("EXIT", (data) => { Application.Quit(); }, (data) => { Singleton<GameManager>.Instance.playerState = state; Time.timeScale = timeScale; });
    }
    public void UpdateBallCount()
    {
        // Formats the count as current/max; for example, 3 current and 10 max shows "3/10".
        ballCount.text = Singleton<GameManager>.Instance.currentBallCount.ToString() + "/" + Singleton<GameManager>.Instance.ballMaxCount.ToString();
    }

    public void UpdateStar()
    {
        starCount.text = Singleton<GameManager>.Instance.getStar.ToString();
    }

    public void UpdateScore()
    {
        currentScore.text = Singleton<GameManager>.Instance.getCurrentScore.ToString();
    }
}
