/*
 * Plain data base for moving pieces: public fields for a piece's parts, movement, fire flag, life,
 * HP and force, plus virtual Awake, Init and HaveDamage hooks whose bodies here are empty, so each
 * acts only where a subclass overrides it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What balls and blocks share: their parts, movement values, number and HP.
/// </summary>
public class ball : Iball
{
    public Transform        trans;
    public RectTransform    rectTrans;
    public Rigidbody2D      rigid2d;
    public Image            imageBall;
    public Text             textNum;

    public Vector3          dir;
    public float            speed;
    public float            angle;
    public float            gap;
    public float            startDelay;

    public bool             bFire;
    public int              life;
    public int              nowHp;
    public Force            force;

    public virtual void Awake()
    {
    }

    public virtual void Init(int num)
    {
    }

    public virtual void HaveDamage(int damage)
    {
    }
}
