/*
 * Drives the player's cannon each frame unless the game is paused or ended. A new touch sets the
 * aim point, the cannon image turns toward it and the level label refreshes. Idle player balls are
 * then fired one at a time, spaced by GameConfig.fireGap, with gapFire holding the earliest time
 * of the next shot. Escape opens the exit prompt, and FireBomb forwards to the child Bomb.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerGen : Gen
{
    private float gapFire = 0f;
    public GameObject Cannon_image;
    public GameObject MainFrame;
    public Vector3 vecFirstArriveBall   = Vector3.zero;
    private Vector2 vecFireLast         = Vector2.zero;
    private Vector3 mousePosition       = Vector3.one;
    private Bomb bomb;
    private Text textBallCount;


    private void Awake()
    {
        trans = GetComponent<Transform>();
        textBallCount = MainFrame.transform.Find("ballCount").GetComponent<Text>();
        bomb = trans.Find("Bomb").GetComponent<Bomb>();
    }

    private void Start()
    {
        AddPlayer();
    }

    private void Update()
    {
        if (Singleton<GameManager>.Instance.playerState == PLAYER_STATE.END
        || Singleton<GameManager>.Instance.playerState == PLAYER_STATE.PAUSE)
            return;


        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // When Input.mousePosition.y is at or below 400, only y is set to 400 and the
                // previous x is kept; otherwise the aim point becomes the touch position.
                if (Input.mousePosition.y <= 400)
                    vecFirstArriveBall.y = 400;
                else
                    vecFirstArriveBall = Input.GetTouch(0).position;
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pauses before asking; No restores the state and timeScale from before the prompt (the
            // ready screen stays frozen), and Yes quits.
            PLAYER_STATE state = Singleton<GameManager>.Instance.playerState;
            float timeScale = Time.timeScale;
            Time.timeScale = 0f;
            Singleton<GameManager>.Instance.playerState = PLAYER_STATE.PAUSE;
            AlertBoxUI.CreateWithYesNo("EXIT", (data) => { Application.Quit(); }, (data) => { Singleton<GameManager>.Instance.playerState = state; Time.timeScale = timeScale; });
        }
        DirCannon();
        textBallCount.text = "+" + (Singleton<GameManager>.Instance.getPower - 1).ToString();
        Fire();
    }

    void DirCannon()
    {
        // Converts the screen aim into world space and uses only x and y; setting transform.up
        // points the cannon's up axis at that point.
        mousePosition = Camera.main.ScreenToWorldPoint(vecFirstArriveBall);
        Vector2 lookdir = new Vector2(mousePosition.x - Cannon_image.transform.position.x, mousePosition.y - Cannon_image.transform.position.y);
        Cannon_image.transform.up = lookdir;
    }

    void Fire()
    {
        if (Singleton<GameManager>.Instance.listPlayer.Count <= 0)
            return;

        for(int i = 0; i < Singleton<GameManager>.Instance.listPlayer.Count; i++)
        {
            if (Singleton<GameManager>.Instance.listPlayer[i].bFire)
                continue;                    
                
            // For example, a ball fired at 2.0 with fireGap 0.1 holds the next one until after
            // 2.1. With a positive fireGap, at most one ball fires per frame.
            if (Time.time > gapFire)
            {
                Singleton<GameManager>.Instance.listPlayer[i].fire(vecFirstArriveBall);
                gapFire = Time.time + GameConfig.fireGap;
            }
        }
    }

    public void FireBomb(bool bActive)
    {
        bomb.Active(bActive);
    }
}
