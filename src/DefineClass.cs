using UnityEngine;

public static class DefineClass {

    /// <summary>
    /// Seconds between interstitial ad checks.
    /// </summary>
    public const float INTERVAL_CHECK_INTERSTITIAL_ADS = 60.0f;

    /// <summary>
    /// 비디오 광고 호출 풀을 체크하는 간격
    /// </summary>
    public const float INTERVAL_CHECK_VIDEO_ADS_REQ = 60.0f;
	/// <summary>
	/// Screen widths in pixels for reference devices; several models share a value, so they cannot
	/// tell devices apart.
	/// </summary>
	public const int IOS_IPHONE_3 = 320;
	public const int IOS_IPHONE_4 = 640;
	public const int IOS_IPHONE_5 = 640;
	public const int IOS_IPHONE_6 = 750;
	public const int IOS_IPHONE_6_PLUS = 1080;
	public const int IOS_IPHONE_7 = 750;
	public const int IOS_IPHONE_7_PLUS = 1080;
	public const int IOS_IPAD = 768;
	public const int IOS_IPAD_01 = 1536;

    /// <summary>
    /// 월드 사이즈 설정
    /// </summary>
    public static int MAX_WORLD = 6;

    /// <summary>
    /// 퍼즐 운영 값
    /// </summary>
    public static int STEPONE = 100;

    public static int STEPTWO = 300;

    /// <summary>
    /// 블럭이 보이게 최대값
    /// </summary>
    public static int MAX_STATUS_VALUE = 200;

    /// <summary>
    /// AdmobFull Unit 할당확률
    /// </summary>
    public static int ADMOB_FULL_UNIT_PERCENT = 30;

    /// <summary>
    /// 큐브 색상 변경
    /// </summary>
    public static Color[] WORLD_CUBE_COLOR = new Color[]
    {
        new Color(1f, 0.705f, 0.0f),
        new Color(0.188f, 0.666f, 0.823f),
        new Color(0.188f, 0.670f, 0.290f),
        new Color(0.074f, 0.541f, 1f),
        new Color(1f, 0.325f, 0.325f),
        new Color(1f, 0.411f, 0.619f),
    };

    /// <summary>
    /// 월드 네임은 1.00600 복제 후 위치 수정
    /// </summary>
    public static Vector3[] WORLD_NAME_CUBE_POS = new Vector3[]
    {
		// 1.00400 PuzzleAdd
		new Vector3(-270, 700, -1310),
		new Vector3(300, 700, -1310),

		new Vector3(-450, 700, -1310),
		new Vector3(480, 700, -1310),

		new Vector3(-350, 700, -1310),
		new Vector3(380, 700, -1310),

		// 1.00600 GoldMoney
		new Vector3(-350, 700, -1310),
		new Vector3(380, 700, -1310),

		new Vector3(-210, 700, -1310),
		new Vector3(240, 700, -1310),

		// 1.00601 WorldSpecial
		new Vector3(-350, 700, -1310),
		new Vector3(380, 700, -1310),
	};

    public static Color32 STATUS_COLOR = new Color32(0, 210, 0, 210);

    /// <summary>
    /// calc 시 오답이 나왔을 경우 보여줘야 할 메세지 정의
    /// </summary>
    public static string[] WRONG_ANSWER_MSG = new string[] { "msg_wrong_answer00", "msg_wrong_answer01", "msg_wrong_answer02", "msg_wrong_answer03", "msg_wrong_answer04", "msg_wrong_answer05" };

}
