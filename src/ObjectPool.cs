using UnityEngine;

/// <summary>
/// Fixed-size ring of clones under this transform, handed out in order.
/// </summary>
public class ObjectPool : MonoBehaviour {

    /// <summary>
    /// 원본 오브젝트
    /// </summary>
    public GameObject srcObject;

    /// <summary>
    /// 클론 오브젝트 배열
    /// </summary>
    private GameObject[] clonesArray;

    /// <summary>
    /// 풀링 할 개수
    /// </summary>
    public int poolNum = 100;

    /// <summary>
    /// 다음에 활성화 할 오브젝트의 배열 번호
    /// </summary>
    private int activeCount = 0;

    /// <summary>
    /// 트랜스폼을 저장해둔다.
    /// </summary>
    private Transform trans;

    /// <summary>
    /// Pool root is placed at the origin with identity rotation and unit scale so clones parented
    /// here are not offset or scaled by it.
    /// </summary>
    void Awake()
    {
        trans = GetComponent<Transform>();
        trans.position = Vector3.zero;
        trans.rotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 원본 오브젝트와 풀링할 개수를 받아서 오브젝트 풀 초기화
    /// </summary>
    /// <param name="srcObject">원본 오브젝트</param>
    /// <param name="poolNum">풀 초기화 개수</param>
    public void ReadyPool(GameObject srcObject, int poolNum)
    {
        this.srcObject = srcObject;
        this.poolNum = poolNum;

        //오브젝트 배열 초기화
        this.clonesArray = new GameObject[poolNum];

        // Clones start inactive; NewActive activates them.
        for(int i = 0; i < this.poolNum; i++)
        {
            GameObject obj = Instantiate(this.srcObject, Vector3.zero, Quaternion.identity);
            obj.SetActive(false);
            obj.transform.SetParent(this.trans);
            this.clonesArray[i] = obj;
        }
    }

    /// <summary>
    /// 오브젝트를 생성시 메서드 호출
    /// </summary>
    /// <param name="pos">생성될 위치</param>
    /// <param name="rot">생성될 각도</param>
    /// <returns></returns>
    public GameObject NewActive(Vector3 pos, Quaternion rot)
    {
        //clonesArray 배열에서 다음 오브젝트를 가져온다.
        GameObject cloneObj = this.clonesArray[activeCount++];

        //활성화 되어있으면 OnEnable 메서드를 호출한다.
        if (cloneObj.activeSelf)
        {
            // A clone already active gets no new OnEnable from SetActive(true), so it is sent one
            // here to reinitialise it.
            cloneObj.SendMessage("OnEnable");
        }

        //생성될 배열의 번호를 초기화
        if(this.activeCount >= poolNum)
        {
            // Wraps the index: with poolNum 3 the slots go 0,1,2,0,...
            this.activeCount = 0;
        }

        cloneObj.transform.position = pos;
        cloneObj.transform.rotation = rot;
        cloneObj.SetActive(true);

        return cloneObj;
    }
}
