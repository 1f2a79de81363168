/*
 * Start screen whose StartButton calls GameManager.GameStart and then destroys this screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadyUI : MonoBehaviour
{
    private Transform trans;
    private Button StartButton;

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        trans = GetComponent<Transform>();
        StartButton = trans.Find("StartButton").GetComponent<Button>();

        StartButton.onClick.AddListener(() => { GameStart(); });
    }

    private void GameStart()
    {
        Singleton<GameManager>.Instance.GameStart();
        Destroy(gameObject);
    }
}
