/*
 * A numbered enemy whose hit points show in a child Text named "num". Damage counts those points
 * down, and at zero or below the enemy scores, spawns an explode particle, deregisters from
 * EnemyManager and destroys itself. It drifts down on each Move call, and touching a collider
 * tagged startLine ends the game.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Enemy : ball
{
    private Animation ani;
    private AudioSource audioSource;

    public override void Awake()
    {
        trans = GetComponent<Transform>();
        imageBall = GetComponent<Image>();
        ani = trans.GetComponent<Animation>();
        audioSource = GetComponent<AudioSource>();
    }

    public override void Init(int num)
    {
        rectTrans = GetComponent<RectTransform>();
        trans = GetComponent<Transform>();

        // Non-positive counts are raised to 1, so Init(0) or Init(-3) starts with 1 hit point and
        // shows "1".
        if (num <= 0)
        {
            num = 1;
        }

        nowHp = num;
        textNum = trans.Find("num").GetComponent<Text>();
        textNum.text = num.ToString();

        // Enemies spawned while the blind item is active are dimmed at once to match those already
        // on screen.
        if (Singleton<GameManager>.Instance.itemState == ITEM_STATE.BLIND)
        {
            Blind(GameConfig.blind_alpha);
        }
    }

    public override void HaveDamage(int damage)
    {
        // Once hp has reached zero, further hits are ignored, so EnemyDestroy runs only once from
        // this method.
        if (nowHp <= 0)
        {
            return;
        }

        // Damage can overshoot: hp 3 hit for 5 leaves -2, which is shown before the enemy is
        // destroyed.
        nowHp -= damage;

        textNum.text = nowHp.ToString();

        ani.Play();
        Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_04);

        if (nowHp <= 0)
        {
            EnemyDestroy();
        }
    }

    public void Blind(float alpha)
    {
        imageBall.color = new Color(0.18f, 0.86f, 1f, alpha);
        textNum.color = new Color(1f, 1f, 1f, alpha);
    }

    public void EnemyDestroy()
    {
        Singleton<GameManager>.Instance.AddScore();
        Singleton<UIManager>.Instance.DefaultUI.UpdateScore();
        Singleton<GameManager>.Instance.CreateParticle("explode", trans.parent, trans.localPosition);
        Singleton<EnemyManager>.Instance.DeathEnemy(this);
        Destroy(gameObject);

    }

    IEnumerator playerEffect()
    {
        imageBall.color = new Color(0.85f, 0.85f, 0.85f, 1f);
        yield return new WaitForSeconds(0.01f);
        imageBall.color = new Color(1, 1, 1, 1f);
    }

    /// <summary>
    /// 적기가 start Line에 부딫혔을 때 게임 종료
    /// </summary>
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("startLine"))
        {
            Singleton<GameManager>.Instance.GameOver();
        }
    }

    public void Move()
    {
        trans.position -= new Vector3(0, GameConfig.getEnemySpeed * Time.deltaTime, 0);
    }
}
