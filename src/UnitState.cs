using UnityEngine;

/// <summary>
/// A ball's movement state: what it moves and how it fires.
/// </summary>
public abstract class UnitState
{
    public Transform        trans;
    public RectTransform    rectTrans;
    public Rigidbody2D      rigid2d;
    public Vector3          dir;
    public float            angle;
    public float            speed;
    public float            gap;

    public abstract void Init(float angle, float speed);

    public abstract void Move();

    public abstract void Fire();

    public abstract void Fire(Vector3 dir);
}
