/*
 * Drives one ball on a UI canvas: Init wires its components and label, fire sets a launch angle,
 * and Update moves it each frame while bFire is set. Move steps the ball along angle, bounces it
 * off the side and top bounds, and returns it to the start point when it drops below startPosY. It
 * then lets Collision re-aim it off nearby enemies. Trigger contacts damage enemies or apply and
 * remove pickups through the game-wide managers, and the ball's tint follows the user's power
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : ball
{
    public bool             bArrive;
    public bool             bStart;
    public UnitState        unitState;
    private TrailRenderer   effectRender;


    public Player()
    {

    }

    override public void Awake()
    {
    }

    /// <summary>
    /// Must run before Move or ColorChange, since it assigns the transforms, image and trail they
    /// use; the random dir and angle set here are replaced once fire is called.
    /// </summary>
    override public void Init(int num)
    {
        // UnityEngine
        rectTrans   = GetComponent<RectTransform>();
        trans       = GetComponent<Transform>();
        rigid2d     = GetComponent<Rigidbody2D>();

        // Tranform
        dir         = new Vector3(Random.Range(1, 10), Random.Range(1, 10), 0f);

        // GameConfig
        speed       = GameConfig.speed;
        angle       = Random.Range(1, 10);
        gap         = 0;
        startDelay  = 0;

        // bool
        bFire       = false;

        // int
        life        = num;

        // img set
        imageBall   = GetComponent<Image>();

        // Expects a child named num holding a Text, which shows life.
        textNum     = trans.Find("num").GetComponent<Text>();
        textNum.text = life.ToString();
        effectRender = GetComponent<TrailRenderer>();
        effectRender.enabled = true;
        //===============================

        UpGrade(GameManager.Instance.User.power);
    }

    // Update is called once per frame
    public void Update()
    {
        Move();
    }

    public void fire(Vector2 dir)
    {
       
        speed = GameConfig.speed;
        angle = GameConfig.getAngle(new Vector2(trans.localPosition.x, trans.localPosition.y), dir);
        // Setting bFire lets Update start moving the ball; the angle is then clamped to 3..6, so 2
        // becomes 3 and 7 becomes 6.
        bFire = true;

        // angle 체크
        if (angle <= 3)
        {
            angle = 3;
        }
        else if (angle >= 6)
        {
            angle = 6;
        }
    }

    public void arrive()
    {
        trans.localPosition = new Vector3(GameConfig.startPosX, GameConfig.startPosY, 0);
    }

    public void Move()
    {
        if (!bFire)
        {
            return;
        }

        // Angle 4.5 gives cos ≈ -0.21 and sin ≈ -0.98, so with the negated sine the step goes left
        // and up; the step scales with frame time, so a zero timeScale freezes the ball.
        dir.x = (Mathf.Cos(angle) * speed * Time.deltaTime);
        dir.y = -(Mathf.Sin(angle) * speed * Time.deltaTime);

        trans.localPosition += dir;

        // Only one bound is handled per frame; a side hit sets angle to PI minus angle, flipping
        // the cosine and so the x step, and clamps x 5 units inside the wall.
        if (trans.localPosition.x < 5)
        {
            angle = Mathf.PI - angle;
            trans.localPosition = new Vector3(5, trans.localPosition.y, 0f);
        }
        else if (trans.localPosition.x > GameConfig.endPosX - 5)
        {
            angle = Mathf.PI - angle;
            trans.localPosition = new Vector3(GameConfig.endPosX - 5, trans.localPosition.y, 0f);

        }
        else if (trans.localPosition.y > GameConfig.endPosY - 5)
        {

            // Two PI minus angle flips the sine, reversing the vertical step while x keeps its
            // direction.
            angle = (Mathf.PI * 2) - angle;
            trans.localPosition = new Vector3(trans.localPosition.x, GameConfig.endPosY - 5, 0f);
        }
        else if (trans.localPosition.y < GameConfig.startPosY)
        {
            // Falling below startPosY ends the shot: the ball snaps to the start point, stops
            // moving and raises bArrive.
            arrive();
            bFire = false;
            bArrive = true;
            angle = (Mathf.PI * 2) - angle;
        }

        Collision();
    }

    private void Collision()
    { 
        // Each enemy within GameConfig.hypo of the ball re-aims it with getAngle from that enemy's
        // position to the ball's, so with several in range the last one in the list sets the
        // angle.
        for (int i = 0; i < EnemyManager.Instance.listEnemy.Count; i++)
        {    
            float value = Vector2.Distance(rectTrans.localPosition, EnemyManager.Instance.listEnemy[i].rectTrans.localPosition);

            if (GameConfig.hypo < value)
            {
                continue;
            }

            angle = GameConfig.getAngle(EnemyManager.Instance.listEnemy[i].rectTrans.localPosition, rectTrans.localPosition);
        }
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        // Enemies take GameManager's current power; each pickup tag applies its effect first and
        // is then handed to GameManager through RemoveItem.
        if (col.gameObject.CompareTag("Enemy"))
        {
            Enemy enemy = col.GetComponent<Enemy>();

            if(enemy != null)
                enemy.HaveDamage(GameManager.Instance.getPower);
        }
        else if (col.gameObject.CompareTag("star"))
        {
            GameManager.Instance.AddStar();
            UIManager.Instance.DefaultUI.UpdateStar();
            RemoveItem(col.gameObject);
        }
        else if (col.gameObject.CompareTag("blind"))
        {
            EnemyManager.Instance.BlindAllEnemy();
            RemoveItem(col.gameObject);
        }
        else if (col.gameObject.CompareTag("speedUp"))
        {
            EnemyManager.Instance.Speed_Up();
            RemoveItem(col.gameObject);
        }
        else if (col.gameObject.CompareTag("time"))
        {
            EnemyManager.Instance.Time_Stop();
            RemoveItem(col.gameObject);
        }
        else if (col.gameObject.CompareTag("bbomb"))
        {
            GameManager.Instance.BBomb();
            RemoveItem(col.gameObject);
        }
        else if (col.gameObject.CompareTag("addBall"))
        {
            GameManager.Instance.AddBall();
            RemoveItem(col.gameObject);
        }
    }
    
    private void RemoveItem(GameObject tempItem)
    {
        Item itemObj = tempItem.GetComponent<Item>();

        if(itemObj != null)
            GameManager.Instance.RemoveItem(itemObj);
    }

    public void UpGrade(int power)
    {
        // 1. Effect 제어
        ColorChange(power);
    }

    public void ColorChange(int power)
    {
        // Powers 1 to 11 set a half-alpha trail colour and an opaque ball colour with the same
        // RGB; 9, 10 and 11 share one tint, and any other value leaves both colours unchanged.
        switch(power)
        {
            case 1:
                effectRender.startColor = Color.white;
                imageBall.color = Color.white;
                break;
            case 2:
                effectRender.startColor = new Color(0.47f, 1f, 0.78f, 0.5f);
                imageBall.color = new Color(0.47f, 1f, 0.78f);
                break;
            case 3:
                effectRender.startColor = new Color(0.53f, 1f, 0.47f, 0.5f);
                imageBall.color = new Color(0.53f, 1f, 0.47f);
                break;
            case 4:
                effectRender.startColor = new Color(0.92f, 1f, 0.47f, 0.5f);
                imageBall.color = new Color(0.92f, 1f, 0.47f);
                break;
            case 5:
                effectRender.startColor = new Color(1f, 0.96f, 0.47f, 0.5f);
                imageBall.color = new Color(1f, 0.96f, 0.47f);
                break;
            case 6:
                effectRender.startColor = new Color(1f, 0.47f, 0.47f, 0.5f);
                imageBall.color = new Color(1f, 0.47f, 0.47f);
                break;
            case 7:
                effectRender.startColor = new Color(0.36f, 0.71f, 1f, 0.5f);
                imageBall.color = new Color(0.36f, 0.71f, 1f);
                break;
            case 8:
                effectRender.startColor = new Color(0.74f, 0.33f, 1f, 0.5f);
                imageBall.color = new Color(0.74f, 0.33f, 1f);
                break;
            case 9:
                effectRender.startColor = new Color(0.93f, 0.33f, 1f, 0.5f);
                imageBall.color = new Color(0.93f, 0.33f, 1f);
                break;
            case 10:
                effectRender.startColor = new Color(0.93f, 0.33f, 1f, 0.5f);
                imageBall.color = new Color(0.93f, 0.33f, 1f);
                break;
            case 11:
                effectRender.startColor = new Color(0.93f, 0.33f, 1f, 0.5f);
                imageBall.color = new Color(0.93f, 0.33f, 1f);
                break;

        }
    }

    public void DestroyBall()
    {
        Destroy(this.gameObject);
    }

    public void GameOver()
    {
        // Destroy(this) removes only this component while life is zero or below; unlike
        // DestroyBall, the GameObject stays.
        if (life <= 0)
        {
            Destroy(this);
        }
    }

    public void GameStart()
    {
        // Restarts the ball with one life through the same Init path.
        Init(1);
    }
}
