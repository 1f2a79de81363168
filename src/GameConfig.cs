/*
 * Static tuning values and helpers shared across the game: screen bounds, firing and spawn timing,
 * enemy speed, item durations, ad unit ids and success chances per power level. getEnemySpeed
 * keeps enemy speed between 0.3 and 0.9, getRandomInt draws distinct random indices for spawn
 * columns, probability rolls against the chance for the GameManager user's power, and Create
 * instantiates a prefab under a parent at a local position.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour
{
    public static float startPosY = 290f;
    public static float startPosX = 360;

    public static float endPosY = 1130f;
    public static float endPosX = 720;


    public static float playerGap = 20; // 플레이어 간격
    public static float fireGap = 0.055f; // 발사 간격
    public static float speed = 700f; // 스피드.
    public static float hypo = 50f; // 사거리.
    public static int maxPlayerCount = 10; // 처음 플레이어 갯수 10.

    public static float enemyGenPosX = 360f; // 적 생성 위치X.
    public static float enemyGenPosY = 1200f; // 적 생성 위치Y.
    public static float enemyGap = 2.4f;
    public static float enemySpeed = 0.3f;
    
    /// <summary>
    /// The setter clamps into [0.3, 0.9]: 0.6 stays 0.6, 1.2 becomes 0.9, and any value at or below
    /// 0.3 becomes 0.3.
    /// </summary>
    public static float getEnemySpeed
    {
        get { return enemySpeed; }
        set
        {
            enemySpeed = value;
            if (enemySpeed <= 0.3f) enemySpeed = 0.3f;
            else if (enemySpeed >= 0.9f) enemySpeed = 0.9f;
        }
    }
    public static float getEnemyGap
    {
        get { return enemyGap;}
        set
        {
            enemyGap = value;
        }
    }

    public static int multiply = 10; // 승수 계산
    public static int rewarded_star = 1000; // 광고 보면 보상해주는 스타수.

    /// <summary>
    /// Success chance in percent for power levels 1 to 10, read by fProbability; power 1 always
    /// succeeds.
    /// </summary>
    public static float probability_01 = 100;
    public static float probability_02 = 80;
    public static float probability_03 = 60;
    public static float probability_04 = 40;
    public static float probability_05 = 20;
    public static float probability_06 = 10;
    public static float probability_07 = 5;
    public static float probability_08 = 2.5f;
    public static float probability_09 = 1;
    public static float probability_10 = 0.5f;

    public static Color[] arrColor = { Color.blue,Color.red,Color.green,Color.cyan };

    public static float Time_Gap = 3f;
    public static float speedUp_Gap = 3f;
    public static float blind_Gap = 3f;
    public static float blind_alpha = 0.05f;

    #region 광고 ID 셋팅
    public static string android_banner_Id = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static string android_interstitial_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public static string android_reward_Id = "YOUR_ADMOB_REWARDED_UNIT_ID";
    public static string android_appId = "YOUR_ADMOB_APP_ID";

    public static string android_game_id = "YOUR_ANDROID_GAME_ID";
    public static string ios_game_id = "YOUR_IOS_GAME_ID";
    public static string rewarded_video_id = "rewardedVideo";
    public static string skip_video_id = "Video";
    #endregion
    public static Vector3 vecGenPos = new Vector3(400, 1000, 0);
    public static float ballStartGap = 2.0f;

    /// <summary>
    /// Angle of the direction from vec1 to vec2 in radians, 0 to 2π. Acos gives 0 to π; when vec2
    /// is above vec1 it is mirrored to 2π − angle, so angles grow clockwise: from (0,0) to (0,1)
    /// gives 3π/2, and to (0,−1) gives π/2.
    /// </summary>
    public static float getAngle(Vector2 vec1, Vector2 vec2)
    {
        float x = vec2.x - vec1.x;
        float y = vec2.y - vec1.y;
        float distance = Mathf.Sqrt(x * x + y * y);
        float angle = Mathf.Acos(x / distance);

        if (vec2.y > vec1.y)
        {
            angle = Mathf.PI * 2 - angle;

            if (angle >= Mathf.PI * 2)
            {
                angle -= Mathf.PI * 2;
            }
        }
        return angle;
    }

    /// <summary>
    /// Rejection sampling: each draw from min up to, but excluding, max is retried until it differs
    /// from all earlier ones, so length must not exceed max − min or the loop cannot end.
    /// </summary>
    public static int[] getRandomInt(int length, int min, int max)
    {
        int[] res = new int[length];
        bool isDuplicate;
        int index = 0;

        while (index < length)
        {
            res[index] = Random.Range(min, max);
            isDuplicate = false;

            for (int i = 0; i < index; i++)
            {
                if(res[i] == res[index])
                {
                    isDuplicate = true;
                    break;
                }
            }

            if (isDuplicate)
                continue;
            index++;
        }
        return res;
    }

    public static bool probability()
    {
        // Float roll from 0 to 100 inclusive; power 3 reads 60, so the call returns true about 60%
        // of the time, and power 1 (100) always does.
        float roll = Random.Range(0f, 100f); // 난수값 0~100 사이의 수.

        if (roll <= fProbability(Singleton<GameManager>.Instance.User.power))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Powers outside 1–10 fall to default and return 0, so probability then succeeds only on a
    /// roll of exactly 0.
    /// </summary>
    public static float fProbability(int power)
    {
        float f = 0;

        switch (power)
        {
            case 1:
                f = probability_01;
                break;
            case 2:
                f = probability_02;
                break;
            case 3:
                f = probability_03;
                break;
            case 4:
                f = probability_04;
                break;
            case 5:
                f = probability_05;
                break;
            case 6:
                f = probability_06;
                break;
            case 7:
                f = probability_07;
                break;
            case 8:
                f = probability_08;
                break;
            case 9:
                f = probability_09;
                break;
            case 10:
                f = probability_10;
                break;
            default:
                break;
        }

        return f;
    }

    public static void Create(string objName, Transform parent, Vector3 genPos)
    {
        GameObject genObject = Resources.Load("Prefabs/" + objName, typeof(GameObject)) as GameObject;
        // Instantiated at Vector3.one, then parented; the local position is zeroed and set
        // afterwards so it is relative to the parent.
        GameObject _object = Instantiate(genObject, Vector3.one, Quaternion.identity);
        _object.transform.SetParent(parent); // 생성시 상위 부모클래스 지정.
        _object.transform.localPosition = Vector3.zero;
        _object.transform.localScale = Vector3.one;

        _object.transform.localPosition = new Vector3(genPos.x, genPos.y, 0);
    }
}
