/*
 * Upgrade popup. Awake wires its buttons, fills the labels from GameManager and pauses the game by
 * setting PAUSE and timeScale to 0. Each Intensify click asks GameManager to upgrade and then
 * refreshes the labels. Closing by button or by a click on the panel resumes with START and
 * timeScale 1 and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class IntensifyUI : MonoBehaviour, IPointerClickHandler
{
    private Transform trans;
    private Button intensifyButton;
    private Button closeButton;
    private Text intensifyText;
    private Text starText;
    private Text probability;

    private void Awake()
    {
        Init();
    }

    private void Init()
    {        
        trans              = GetComponent<Transform>();
        intensifyButton    = trans.Find("IntensifyButton").GetComponent<Button>();
        closeButton        = trans.Find("closeButton").GetComponent<Button>();
        intensifyText      = trans.Find("BallImage/num").GetComponent<Text>();
        starText           = trans.Find("IntensifyButton/star/message").GetComponent<Text>();
        probability        = trans.Find("probability").GetComponent<Text>();

        intensifyButton.onClick.AddListener(() => { Intensify(); });
        closeButton.onClick.AddListener(() => { ClosePopup(); });

        IntensifyUpdateUI();
        Singleton<GameManager>.Instance.playerState = PLAYER_STATE.PAUSE;
        Time.timeScale = 0f;
    }

    void IntensifyUpdateUI()
    {
        // Shows power minus one as the level, so power 3 reads "+2"; the cost label is
        // GameConfig.multiply times power.
        intensifyText.text = "+" + (Singleton<GameManager>.Instance.getPower - 1).ToString();
        starText.text = (GameConfig.multiply * Singleton<GameManager>.Instance.getPower).ToString();
        probability.text = "Success rate : " + GameConfig.fProbability(Singleton<GameManager>.Instance.User.power).ToString() + "%";
    }

    void Intensify()
    {
        Singleton<GameManager>.Instance.IntensifyBall();
        IntensifyUpdateUI();
    }

    void ClosePopup()
    {
        Time.timeScale = 1;
        Singleton<GameManager>.Instance.playerState = PLAYER_STATE.START;
        Destroy(gameObject);
    }

    /// <summary>
    /// Clicks that reach the panel itself, outside its buttons, also close it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        ClosePopup();
    }
}
