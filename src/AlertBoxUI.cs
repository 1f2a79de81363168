/*
 * Builds a modal alert from the Prefabs/AlertBoxUI resource under the scene's Canvas. It shows
 * either one Ok button or a Yes/No pair, and invokes the caller's callback for the clicked button
 * before destroying itself. The static Create methods instantiate the prefab, call SetData and
 * then store the callbacks. Close, which BaseUI calls for the Escape key, maps to Ok or to No
 * depending on the mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertBoxUI : BaseUI
{
    public delegate void ClickEvent(AlertBoxUI alertBoxUI);

    public enum Mode
    {
        Ok,
        YesNo,
    }

    bool init;
    Mode mode;
    string message;
    Button buttonOk;
    Button buttonYes;
    Button buttonNo;
    Text textMessage;
    protected ClickEvent okClickEvent;
    protected ClickEvent yesClickEvent;
    protected ClickEvent noClickEvent;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Callbacks are stored after SetData and before any click can happen. A null callback is
    /// skipped, so the button then only destroys the box.
    /// </summary>
    public static AlertBoxUI CreateWithOk(string message, ClickEvent okClickEvent)
    {
        Vector3 vec3 = new Vector3(Screen.width / 1.5F, Screen.height / 1.5F, 0);
        GameObject childParent = GameObject.Find("Canvas");
        GameObject obj = Resources.Load("Prefabs/AlertBoxUI", typeof(GameObject)) as GameObject;
        GameObject newGenObj = Instantiate(obj, vec3, obj.transform.rotation);
        newGenObj.transform.SetParent(childParent.transform);
        newGenObj.transform.localScale = Vector3.one;
        // Resets the box to the Canvas centre, replacing the screen-based position passed to
        // Instantiate.
        newGenObj.transform.localPosition = Vector3.zero;
        AlertBoxUI script = newGenObj.GetComponent<AlertBoxUI>();
        script.SetData(Mode.Ok, message);
        script.okClickEvent = okClickEvent;
        return script;
    }

    public static AlertBoxUI CreateWithYesNo(string message, ClickEvent yesClickEvent, ClickEvent noClickEvent)
    {
        Vector3 vec3 = new Vector3(Screen.width / 1.5F, Screen.height / 1.5F, 0);
        GameObject childParent = GameObject.Find("Canvas");
        GameObject obj = Resources.Load("Prefabs/AlertBoxUI", typeof(GameObject)) as GameObject;
        GameObject newGenObj = Instantiate(obj, vec3, obj.transform.rotation);
        newGenObj.transform.SetParent(childParent.transform);
        newGenObj.transform.localScale = Vector3.one;
        newGenObj.transform.localPosition = Vector3.zero;
        AlertBoxUI script = newGenObj.GetComponent<AlertBoxUI>();
        script.SetData(Mode.YesNo, message);
        script.yesClickEvent = yesClickEvent;
        script.noClickEvent = noClickEvent;
        return script;
    }

    GameObject GenObject(GameObject genObject, Vector3 pos)
    {
        return Instantiate(genObject, pos, transform.rotation);
    }


    /// <summary>
    /// Looks up children by exact name. The prefab must contain okButton, yesButton, noButton and
    /// message, or Find returns null and GetComponent throws.
    /// </summary>
    void Init()
    {
        buttonOk = transform.Find("okButton").GetComponent<Button>();
        buttonYes = transform.Find("yesButton").GetComponent<Button>();
        buttonNo = transform.Find("noButton").GetComponent<Button>();
        textMessage = transform.Find("message").GetComponent<Text>();

        buttonOk.onClick.AddListener(OnClickButtonOk);
        buttonYes.onClick.AddListener(OnClickButtonYes);
        buttonNo.onClick.AddListener(OnClickButtonNo);

        // SetData checks this flag and runs Init itself if Awake has not run yet, so listeners are
        // never added twice.
        init = true;
    }

    public void SetData(Mode mode, string message)
    {
        if (!init) Init();

        this.mode = mode;
        this.message = message;

        textMessage.text = this.message;

        // Only the buttons for the chosen mode stay active; for example, Mode.YesNo hides okButton
        // and shows both yesButton and noButton.
        switch (mode)
        {
            case Mode.Ok:
                buttonOk.gameObject.SetActive(true);
                buttonYes.gameObject.SetActive(false);
                buttonNo.gameObject.SetActive(false);
                break;
            case Mode.YesNo:
                buttonOk.gameObject.SetActive(false);
                buttonYes.gameObject.SetActive(true);
                buttonNo.gameObject.SetActive(true);
                break;
        }

    }

    /// <summary>
    /// Dismissing an Ok box acts like clicking Ok, and dismissing a YesNo box acts like clicking
    /// No, so Escape never triggers the Yes action.
    /// </summary>
    public override void Close()
    {
        switch (mode)
        {
            case Mode.Ok:
                OnClickButtonOk();
                break;
            case Mode.YesNo:
                OnClickButtonNo();
                break;
        }
    }

    /// <summary>
    /// Each click handler passes this box to its callback and then destroys the GameObject;
    /// BaseUI.OnDestroy then removes the box from the shown list if it is there.
    /// </summary>
    void OnClickButtonOk()
    {
        if (okClickEvent != null) okClickEvent(this);
        Destroy(gameObject);
    }

    void OnClickButtonYes()
    {
        if (yesClickEvent != null) yesClickEvent(this);
        Destroy(gameObject);
    }

    void OnClickButtonNo()
    {
        // No resumes play, which undoes the pause that callers set before opening an exit prompt;
        // the callback runs after it, so a caller can restore the state it had before instead.
        Singleton<GameManager>.Instance.playerState = PLAYER_STATE.START;
        Time.timeScale = 1;
        if (noClickEvent != null) noClickEvent(this);
        Destroy(gameObject);
    }
}
