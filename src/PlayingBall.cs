/*
 * Ball state that moves by a stored angle and speed on each Move, bouncing off the side edges and
 * the top limit, then turning away from any nearby enemy. Fire(dir) takes its speed from
 * GameConfig and aims the angle at dir.
 */
using UnityEngine;

class PlayingBall : UnitState
{
    public PlayingBall()
    {
    }

    public PlayingBall(Transform trans, RectTransform rectTrans, Rigidbody2D rigid2d)
    {
        this.trans = trans;
        this.rectTrans = rectTrans;
        this.rigid2d = rigid2d;
    }

    public override void Init(float angle, float speed)
    {
        this.angle = angle;
        this.speed = speed;
    }

    public override void Move()
    {
        // Y uses -sin, so angle 0 moves along positive x and π/2 moves along negative y.
        dir.x = Mathf.Cos(angle) * speed;
        dir.y = (-Mathf.Sin(angle)) * speed;

        rectTrans.position += dir;

        if (rectTrans.position.x < gap)
        {
            // π - angle mirrors only the horizontal component: 0.3 becomes about 2.84, which
            // reverses x and keeps y.
            angle = Mathf.PI - angle;
        }
        else if(rectTrans.position.x > Screen.width - gap)
        {
            angle = Mathf.PI - angle;
        }
        else if(rectTrans.position.y > GameConfig.endPosY)
        {
            angle = 2 * Mathf.PI - angle;
            rectTrans.position = new Vector2(rectTrans.position.x, GameConfig.endPosY-gap/2);
        }
        else if(rectTrans.position.y < GameConfig.startPosY)
        {

        }

        Collision();
    }

    public override void Fire()
    {
    }

    public override void Fire(Vector3 dir)
    {
        this.speed = GameConfig.speed;
        this.angle = GameConfig.getAngle(rectTrans.position, dir);
    }

    void Collision()
    {
        for(int i = 0; i < Singleton<EnemyManager>.Instance.listEnemy.Count; i++)
        {   
            float hypo = Vector2.Distance(rectTrans.position, Singleton<EnemyManager>.Instance.listEnemy[i].rectTrans.position);

            if(GameConfig.hypo < hypo)
            {
                continue;
            }

            // Each enemy within GameConfig.hypo replaces the angle, so when several are close the
            // last one in the list wins.
            angle = GameConfig.getAngle(Singleton<EnemyManager>.Instance.listEnemy[i].rectTrans.localPosition, rectTrans.localPosition);
        }
        
    }
}
