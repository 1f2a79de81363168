/*
 * Owns the live enemy list and the timed item effects. CreateEnemy builds an enemy from a
 * Resources prefab, parents it under the caller's transform and adds it to listEnemy, which
 * EnemyGen walks to move enemies; DeathEnemy and AllDeathEnemy take them out again. Blind,
 * speed-up and time-stop effects run as coroutines that set the GameManager's itemState and the
 * enemy speed, then restore them after a configured delay unless another effect has taken over the
 * state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyManager : Singleton<EnemyManager>
{
    public Dictionary<Force, List<Enemy>> forceTable = new Dictionary<Force, List<Enemy>>();
    public List<Enemy> listEnemy = new List<Enemy>();

    public bool bOpen = true;

    public int enemyHp = 0;

    /// <summary>
    /// Starts at 1 in Awake; EnemyGen raises it once per wave, and it sets the low end of each new
    /// enemy's Init value.
    /// </summary>
    private int Stage = 0;
    public int getStage { // stage값 쓰기 위해 get! set!
        get { return Stage; }
        set { Stage = value; }
    }

    public float R = 0.203f;
    public float G = 0.701f;
    public float B = 0.894f;

    private void Awake()
    {
        enemyHp = 1;
        Stage = 1;
    }

    public void CreateEnemy(string objName, Transform parent, Vector3 genPos)
    {
        GameObject genObject = Resources.Load("Prefabs/" + objName, typeof(GameObject)) as GameObject;
        // Spawned at Vector3.one, then reparented; localPosition and localScale are set after
        // SetParent so they are taken relative to the parent.
        GameObject obj = GenObject(genObject, Vector3.one);
        Enemy enemy = obj.GetComponent<Enemy>();
        enemy.trans.SetParent(parent);
        enemy.trans.localPosition = Vector3.zero;
        enemy.trans.localScale = Vector3.one;
        enemy.trans.localPosition = new Vector3(genPos.x, genPos.y, 0);
        // Drawn from Stage up to, but excluding, Stage times the GameManager's getPower: stage 4
        // with power 3 gives 4 to 11, and with power 1 both bounds are equal, so it is just the
        // stage.
        enemy.Init(Random.Range(Stage, Stage * (Singleton<GameManager>.Instance.getPower))); // Enemy 초기화
        listEnemy.Add(enemy);
    }

    public void CreateItem(string objName, Transform parent, Vector3 genPos) {
        GameObject genObject = Resources.Load("Prefabs/" + objName, typeof(GameObject)) as GameObject;
        GenObject(genObject, new Vector3(genPos.x, genPos.y, 0));
    }

    public GameObject GenObject(GameObject genObject, Vector3 pos)
    {
        return Instantiate(genObject, pos, transform.rotation);
    }

    public void AllDeathEnemy()
    {
        for (int i = 0; i < listEnemy.Count; i++)
        {
            Destroy(listEnemy[i].gameObject);
        }
        listEnemy.Clear();
    }

    public void BlindAllEnemy()
    {
        // A second pickup starts the effect anew, so the first one's end does not cut it short.
        StopCoroutine("BlindStart");
        StartCoroutine("BlindStart");
    }

    IEnumerator BlindStart()
    {
        Singleton<GameManager>.Instance.itemState = ITEM_STATE.BLIND;
        // Only enemies listed now are dimmed; the restore loop below runs over the list as it is
        // after the wait, so enemies spawned meanwhile are also set to full alpha.
        for (int i = 0; i < listEnemy.Count; i++)
        {
            listEnemy[i].Blind(GameConfig.blind_alpha);
        }
        yield return new WaitForSeconds(GameConfig.blind_Gap);
        // Resets the state only if no other item effect replaced BLIND during the wait.
        if (Singleton<GameManager>.Instance.itemState == ITEM_STATE.BLIND)
            Singleton<GameManager>.Instance.itemState = ITEM_STATE.NONE;
        for (int i = 0; i < listEnemy.Count; i++)
        {
            listEnemy[i].Blind(1);
        }
    }

    public void Speed_Up() 
    { 
        // Speed-up and time stop share the speed, so the newer one replaces a running one and an
        // earlier end cannot cut it short.
        StopCoroutine("Speed_UpStart");
        StopCoroutine("Time_StopStart");
        StartCoroutine("Speed_UpStart");
    }

    private IEnumerator Speed_UpStart() {
        // Ends by resetting the speed to 0.3, and the state to NONE unless another item's state is
        // now in force.
        GameConfig.getEnemySpeed = 0.6f;
        Singleton<GameManager>.Instance.itemState = ITEM_STATE.SPEED_UP;
        yield return new WaitForSeconds(GameConfig.speedUp_Gap);
        GameConfig.getEnemySpeed = 0.3f;
        if (Singleton<GameManager>.Instance.itemState == ITEM_STATE.SPEED_UP)
            Singleton<GameManager>.Instance.itemState = ITEM_STATE.NONE;
    }

    public void Time_Stop() {
        StopCoroutine("Speed_UpStart");
        StopCoroutine("Time_StopStart");
        StartCoroutine("Time_StopStart");
    }

    private IEnumerator Time_StopStart() {
        // Movement halts through the TIME_STOP state, which EnemyGen.Move and Item.Move check; the
        // speed is set back to 0.3 when the wait ends.
        GameConfig.getEnemySpeed = 0;
        Singleton<GameManager>.Instance.itemState = ITEM_STATE.TIME_STOP;
        yield return new WaitForSeconds(GameConfig.Time_Gap);
        GameConfig.getEnemySpeed = 0.3f;
        if (Singleton<GameManager>.Instance.itemState == ITEM_STATE.TIME_STOP)
            Singleton<GameManager>.Instance.itemState = ITEM_STATE.NONE;
    }

    public void DeathEnemy(Enemy enemy)
    {
        listEnemy.Remove(enemy);
    }

    public void NewEnemy(Enemy enemy)
    {
        if (forceTable.ContainsKey(enemy.force) == false)
        {
            // Each force gets its own list, created with room for 100 when its first enemy
            // arrives.
            List<Enemy> list = new List<Enemy>(100);
            list.Add(enemy);
            forceTable.Add(enemy.force, list);
        }

        else
            forceTable[enemy.force].Add(enemy);
    }

    private void OnApplicationQuit()
    {
        bOpen = false;
    }
}
