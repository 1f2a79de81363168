using UnityEngine;


public class MainScene : MonoBehaviour
{
	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
    {
		// Music starts in Start, not Awake, so other objects' Awake runs first.
		Singleton<SoundManager>.Instance.BgmPlay ("bgm_01");
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

	public void GameOver()
	{
	}

    public void Restart()
    {
    }


    

    public void TestAlerButton()
    {
		// The OK callback receives the alert box instance.
		AlertBoxUI.CreateWithOk ("test", (AlertBoxUI data) => {
        });
    }
}
