/*
 * A ball state that only stores its Transform; Init, Move and both Fire overloads do nothing.
 */
using UnityEngine;

class ArriveBall : UnitState
{
    public ArriveBall(Transform trans)
    {
        this.trans = trans;
    }

    public override void Init(float angle, float speed)
    {

    }

    public override void Move()
    {

    }

    public override void Fire()
    {

    }

    public override void Fire(Vector3 dir)
    {

    }
}
