/*
 * Falling pickup: each frame it moves down at the enemy speed unless time is stopped, and asks the
 * GameManager to remove it once it drops to local y 0. DestroyItem spawns the effect for its type
 * and destroys the object.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    private Transform trans;

    public ITEM_TYPE itemType;

    private void Awake()
    {
        trans = GetComponent<Transform>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        Move();
    }

    private void Move()
    {
        if (Singleton<GameManager>.Instance.itemState.Equals(ITEM_STATE.TIME_STOP)) return;

        if (trans.localPosition.y <= 0f)
        {
            Singleton<GameManager>.Instance.ItemDestroy(this);
        }

        // Moves the world position, scaled by frame time, while the bottom check above reads the
        // local position.
        trans.position -= new Vector3(0, GameConfig.enemySpeed * Time.deltaTime, 0);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

    public void DestroyItem()
    {
        string effectName = string.Empty;
        // Effects appear at the screen center except ball and star, which appear where the item
        // is; an unmatched type keeps an empty effect name.
        Vector3 genPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        switch (itemType)
        {
            case ITEM_TYPE.BOMB:
                effectName = "Get_bomb";
                break;
            case ITEM_TYPE.BALL:
                effectName = "Get_ball";
                genPos = trans.localPosition;
                break;
            case ITEM_TYPE.SPEED:
                effectName = "Get_speed";
                break;
            case ITEM_TYPE.STAR:
                effectName = "Get_star";
                genPos = trans.localPosition;
                break;
            case ITEM_TYPE.TIME:
                effectName = "Get_time";
                break;
            case ITEM_TYPE.BLIND:
                effectName = "Get_blind";
                break;
            default:
                
                break;
        }

        Singleton<GameManager>.Instance.CreateParticle(effectName, trans.parent, genPos);
        Destroy(gameObject);
    }
}
