using UnityEngine;

/// <summary>
/// 데이터 관리 compoent
/// </summary>
public class GameData : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

}

/// <summary>
/// 데이터 관리 스트럭처
/// </summary>
[System.Serializable]
public struct UserData
{
    /// <summary>
    /// 처음 시작 도움말 표시 여부
    /// </summary>
    public bool showHelpInFirstPlay;

    /// <summary>
    /// 최고 점수
    /// </summary>
    public int bestScore;

    /// <summary>
    /// 이전 점수
    /// </summary>
    public int currentScore;

    /// <summary>
    /// 파워
    /// </summary>
    public int power;

    /// <summary>
    /// 별 갯수
    /// </summary>
    public int starCount;

    /// <summary>
    /// 배경 음악 enable 체크
    /// </summary>
    public bool enablebgmSound;

    /// <summary>
    /// effect sound enable 체크
    /// </summary>
    public bool enableEffectSound;

    /// <summary>
    /// 초기 설정에 있는 도움말 생성 체크
    /// </summary>
    public bool HelpPage;

    /// <summary>
    /// 공 최대값
    /// </summary>
    public int maxPlayerCount;

    /// <summary>
    /// 공 갯수
    /// </summary>
    public int playerCount;

    /// <summary>
    /// The argument is ignored; maxPlayerCount is always set to 20.
    /// </summary>
    public void Reset(int maxPlayerCount)
    {
        showHelpInFirstPlay = false;
        bestScore = 0;
        currentScore = 0;
        // New saves begin with 20 stars, power 1 and 10 balls.
        starCount = 20;
        power = 1;
        this.maxPlayerCount = 20;
        playerCount = 10;
        enablebgmSound = true;
        enableEffectSound = true;
        HelpPage = false;
    }

    /// <summary>
    /// data값에 오류가 있는지 체크
    /// </summary>
    public void CheckValidData()
    {
        if (0 > bestScore)
        {
            bestScore = 0;
        }

        if (0 > currentScore)
        {
            currentScore = 0;
        }

        // Runs after the negatives are clamped so bestScore is never below a valid currentScore.
        if (currentScore > bestScore)
        {
            bestScore = currentScore;
        }
    }
}
