/*
 * Spawns each wave and drives enemy movement: Update advances a timer and calls AddEnemy every
 * GameConfig.getEnemyGap seconds, then Move steps every enemy in EnemyManager.listEnemy. Each wave
 * raises the EnemyManager stage and fills three distinct columns, each with an enemy or an item
 * chosen by GenItem. Spawning and movement pause while the GameManager is in the TIME_STOP item
 * state, and everything stops once the player state is END.
 */
using UnityEngine;

public class EnemyGen : Gen
{
    private Vector3 genPos = Vector3.zero;
    private float genTime;
    private RectTransform rectTrans;

    /// <summary>
    /// Column x positions; the two sets are offset by 60, so consecutive waves alternate between
    /// them.
    /// </summary>
    private int[] arrEvenNumber = new int[6] { 60, 180, 300, 420, 540, 660 };
    private int[] arrOddNumber = new int[6] { 120, 240, 360, 480, 600, 720 };
    private int[] arrRandom = new int[3];

    private void Awake()
    {
        trans = GetComponent<Transform>();
        rectTrans = GetComponent<RectTransform>();
    }

    public void Update()
    {
        if (Singleton<GameManager>.Instance.playerState.Equals(PLAYER_STATE.END))
            return;

        if (Time.time > genTime)
        {
            // The timer moves forward before AddEnemy runs, so a wave skipped under TIME_STOP is
            // not retried until the next gap passes.
            genTime = Time.time + GameConfig.getEnemyGap; // 적 생성 텀
            AddEnemy();
        }

        Move();
    }

    public void Move()
    {
        if (Singleton<GameManager>.Instance.itemState.Equals(ITEM_STATE.TIME_STOP)) return;

        for (int i = 0; i < Singleton<EnemyManager>.Instance.listEnemy.Count; i++)
        {
            Singleton<EnemyManager>.Instance.listEnemy[i].Move();
        }
    }

    public void AddEnemy()
    {
        if (Singleton<GameManager>.Instance.itemState.Equals(ITEM_STATE.TIME_STOP)) return;

        string getOddOrEven = null;

        // Stage parity picks the column set: when the stage becomes 2 it uses arrOddNumber, and
        // with indices {0,3,1} the wave lands at x = 120, 480 and 240.
        Singleton<EnemyManager>.Instance.getStage++;
        // Three distinct indices from 0 to 4, since the integer Random.Range excludes its upper
        // bound.
        arrRandom = GameConfig.getRandomInt(3, 0, 5);

        if (Singleton<EnemyManager>.Instance.getStage % 2 == 0) {
            getOddOrEven = "evenNumber";
        } else {
            getOddOrEven = "oddNumber";
        }

        for (int i = 0; i < 3; i++) {
            if(getOddOrEven == "oddNumber") {
                GenItem(i, arrEvenNumber);
            }
            else if (getOddOrEven == "evenNumber") {
                GenItem(i, arrOddNumber);
            }
        }
    }

    private void GenItem(int i, int[] arrNumber)
    {
        // Integer roll from 0 to 104: 0–29 star (30 of 105), 30–40 ball (an enemy instead once the
        // ball count is at its max), 50–52 time, 70–71 speed up, 95–96 blind, 104 bomb, and every
        // other value (56 of 105) an enemy.
        int ProbabilityItem = Random.Range(0, 105); // 극히 드문 확율로 아이템 생성.

        if (ProbabilityItem >= 0 && ProbabilityItem <= 29) {
            Singleton<GameManager>.Instance.CreateAddItem("star", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        } else if (ProbabilityItem >= 30 && ProbabilityItem <= 40) {

            if (Singleton<GameManager>.Instance.currentBallCount >= Singleton<GameManager>.Instance.ballMaxCount) {
                Singleton<EnemyManager>.Instance.CreateEnemy("Enemy", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
            }
            else
                Singleton<GameManager>.Instance.CreateAddItem("addBall", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        } else if (ProbabilityItem >= 50 && ProbabilityItem <= 52) {
            Singleton<GameManager>.Instance.CreateAddItem("time", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        } else if (ProbabilityItem >= 70 && ProbabilityItem <= 71) {
            Singleton<GameManager>.Instance.CreateAddItem("speedUp", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        } else if (ProbabilityItem >= 95 && ProbabilityItem <= 96) {
            Singleton<GameManager>.Instance.CreateAddItem("blind", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        } else if (ProbabilityItem == 104) {
            Singleton<GameManager>.Instance.CreateAddItem("bbomb", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        } else {
            Singleton<EnemyManager>.Instance.CreateEnemy("Enemy", trans, new Vector3(arrNumber[arrRandom[i]], GameConfig.enemyGenPosY, 0));
        }
    }
}
