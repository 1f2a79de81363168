/*
 * Static helpers shared across the game: tinting renderer materials, building platform-dependent
 * save and streaming-asset paths, encrypting strings, angle and bounding-box math, color text
 * conversion, clock readings, resolution scaling and a network check. The methods keep no state of
 * their own. A few of them work as pairs: Encrypt with Decrypt, ColorToString with the comma form
 * of StringToColor, getCurrentTickSecs with getDurationFrom, and getNetworkStatus beneath
 * IsNetworkAvailable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

public class Util : MonoBehaviour
{
    public static void SetObjectRendererColor(GameObject obj, Color color)
    {
        // A null object is skipped silently; otherwise every material slot on its Renderer gets
        // the same main color.
        if (obj == null)
            return;

        for (int i = 0; i < obj.GetComponent<Renderer>().materials.Length; ++i)
            obj.GetComponent<Renderer>().materials[i].color = color;
    }

    public static void SetObjectRendererColor(GameObject obj, string propertyName, Color color)
    {
        if (obj == null)
            return;

        // Same loop as the overload above, but it sets the named shader color property instead of
        // the main color.
        for (int i = 0; i < obj.GetComponent<Renderer>().materials.Length; ++i)
            obj.GetComponent<Renderer>().materials[i].SetColor(propertyName, color);
    }

    public static string GetDocumentsPath()
    {
        // Mobile builds use persistentDataPath with a trailing slash; elsewhere the save folder is
        // Resources/Save under dataPath, created on the first call if it is missing.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath + "/";
            return path;
        }
        string path2 = Application.dataPath + "/Resources/Save/";
        if (!System.IO.Directory.Exists(path2))
        {
            System.IO.Directory.CreateDirectory(path2);
        }

        return path2;
    }

    public static string GetResourcesStreamingAssetsPath(string map)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Application.streamingAssetsPath + "/" + map;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            string path = System.IO.Path.Combine(Application.streamingAssetsPath, map);

            return path;
        }

        // The trailing slash is cut before combining, so ".../StreamingAssets/" becomes
        // ".../StreamingAssets" and then ".../StreamingAssets/map".
        string result = Application.dataPath + "/StreamingAssets/";

        result = result.Substring(0, result.LastIndexOf('/'));
        return System.IO.Path.Combine(result, map);
    }

    public static string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = Application.persistentDataPath + "/";
            path = System.IO.Path.Combine(path, filename);
            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            // On Android the last folder of persistentDataPath is dropped, so "/a/b/files" with
            // "save.dat" gives "/a/b/save.dat".
            path = path.Substring(0, path.LastIndexOf('/'));
            return System.IO.Path.Combine(path, filename);
        }

        string path2 = Application.dataPath + "/Resources/Save/";
        // Only the trailing slash is removed here, giving dataPath/Resources/Save/filename; unlike
        // GetDocumentsPath, this method does not create the folder.
        path2 = path2.Substring(0, path2.LastIndexOf('/'));
        return System.IO.Path.Combine(path2, filename);
    }

    public static string Encrypt(string toEncrypt)
    {
        // The key is the UTF-8 bytes of a 32-character literal, which is 32 bytes, so Rijndael
        // runs with a 256-bit key; Decrypt must use the same bytes.
        byte[] keyArray = Encoding.UTF8.GetBytes("12345678901234567890123456789012");

        byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        // ECB mode takes no IV, so the same input string always yields the same output, and PKCS7
        // pads the UTF-8 bytes up to whole 16-byte blocks.
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        // Base64 turns the cipher bytes into storable text; Decrypt reverses this first.
        return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }
    public static string Decrypt(string toDecrypt)
    {
        byte[] keyArray = Encoding.UTF8.GetBytes("12345678901234567890123456789012");
        // Input must be Base64 text produced by Encrypt, and its steps are undone here in reverse
        // order.
        byte[] toEncryptArray = System.Convert.FromBase64String(toDecrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Encoding.UTF8.GetString(resultArray);
    }

    public static bool ApproximatelyObject(Vector3 from, Vector3 to)
    {
        float distA = Vector3.Distance(from, to);
        bool approximately = false;
        // Distance is never negative, so this is true only when the two points are exactly equal;
        // no tolerance is applied.
        if (distA <= 0)
        {
            approximately = true;
        }
        return approximately;
    }

    public static float Angle(Vector2 vt1, Vector2 vt2)
    {
        Vector2 v = vt2 - vt1;
        // After conversion the result is in degrees within (-180, 180]: from (0,0) to (1,1) it is
        // 45, and to (-1,0) it is 180.
        float radian = Mathf.Atan2(v.y, v.x);
        float angle = radian * Mathf.Rad2Deg;
        return angle;
    }

    public static float GetAngle(Vector2 vec1, Vector2 vec2)
    {
        float dx = vec2.x - vec1.x;
        float dy = vec2.y - vec1.y;
        float len = Mathf.Sqrt(dx * dx + dy * dy);
        float _angle;
        // Acos gives 0 to π, and a zero-length vector yields 0 instead of dividing by zero.
        if (len != 0) _angle = Mathf.Acos(dx / len);
        else _angle = 0;
        // When vec2 is above vec1 the angle becomes 6.28 minus it, so results run from 0 toward
        // 6.28 radians; from (0,0) to (0,1) gives 6.28 - 1.5708 ≈ 4.709.
        if (vec2.y > vec1.y)
        {
            _angle = 6.28f - _angle;
            if (_angle >= 6.28f) _angle -= 6.28f;
        }
        return _angle;
    }

    public static float GetAngle(Vector2 vecAngle, float standardAngle)
    {
        // Takes the angle of vecAngle from the origin, converts it to degrees and subtracts it
        // from standardAngle; vecAngle (1,0) gives 0, so the result equals standardAngle.
        float angle = GetAngle(Vector2.zero, vecAngle);
        angle *= Mathf.Rad2Deg;
        angle = standardAngle - angle;

        return angle;
    }

    public static string ColorToString(Color color)
    {
        // Written in the invariant culture, so a device's comma decimal separator cannot break
        // StringToColor's split.
        string colorStr = color.r.ToString(CultureInfo.InvariantCulture) + "," + color.g.ToString(CultureInfo.InvariantCulture) + "," + color.b.ToString(CultureInfo.InvariantCulture) + "," + color.a.ToString(CultureInfo.InvariantCulture);
        return colorStr;
    }

    public static Color StringToColor(string colorStr)
    {
        //Hex 문자열로 들어왔을때 처리.
        Color color = new Color();
        char[] delimiterChars = { ',' };
        string[] strColor = colorStr.Split(delimiterChars);
        // Without commas the string is read as three fixed 3-digit fields: "255128000" gives r
        // 255, g 128, b 0 and a 1, and the values are not divided by 255.
        if (strColor.Length == 1)
        {
            color.r = float.Parse(colorStr.Substring(0, 3)); //0~255
            color.g = float.Parse(colorStr.Substring(3, 3));
            color.b = float.Parse(colorStr.Substring(6, 3));
            color.a = 1f;
        }
        else
        {
            // Missing parts keep Color's default of 0, so "1,0.5" gives r 1, g 0.5, b 0 and alpha
            // 0.
            if (0 < strColor.Length)
                color.r = float.Parse(strColor[0], CultureInfo.InvariantCulture);
            if (1 < strColor.Length)
                color.g = float.Parse(strColor[1], CultureInfo.InvariantCulture);
            if (2 < strColor.Length)
                color.b = float.Parse(strColor[2], CultureInfo.InvariantCulture);
            if (3 < strColor.Length)
                color.a = float.Parse(strColor[3], CultureInfo.InvariantCulture);
        }

        return color;
    }

    public static Vector3 FindCenter(Vector3[] data)
    {
        // The first point replaces both starting bounds.
        Vector3 minValue = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 maxValue = new Vector3(float.MinValue, float.MinValue, float.MinValue);

        for (int i = 0; i < data.Length; ++i)
        {
            if (data[i].x < minValue.x)
                minValue.x = data[i].x;
            if (data[i].y < minValue.y)
                minValue.y = data[i].y;
            if (data[i].z < minValue.z)
                minValue.z = data[i].z;

            if (data[i].x > maxValue.x)
                maxValue.x = data[i].x;
            if (data[i].y > maxValue.y)
                maxValue.y = data[i].y;
            if (data[i].z > maxValue.z)
                maxValue.z = data[i].z;
        }

        // Returns the middle of the axis-aligned bounding box, not the average: points (0,0,0),
        // (2,4,6) and (1,1,1) give (1,2,3).
        Vector3 center = minValue + 0.5f * (maxValue - minValue);

        return center;
    }

    /// <summary>
    /// forward사용 중복 제거 메서드
    /// </summary>
    /// <param name="value"></param>
    public static void FindDuplicateValue(int[] value)
    {
        // Works on the caller's array itself, so the method changes value in place.
        int[] oriArray = value;

        int a = 0;
        int b = 0;

        for (int i = 0; i < oriArray.Length; i++)
        {
            a = oriArray[i];

            for (int j = 0; j < oriArray.Length; j++)
            {
                if (i == j)
                    continue;

                b = oriArray[j];

                // For each i, only the first other slot equal to it is replaced, with an integer
                // from 1 up to Length + 9, because the int form of Random.Range excludes its max.
                if (a == b)
                {
                    oriArray[j] = Random.Range(1, (oriArray.Length + 10));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Grid 생성 시 사용
    /// </summary>
    /// <param name="cubeGridInit">큐브 그리드</param>
    public static void GridInit(List<Vector3> cubeGridInit)
    {
        //Grid is x, y, z.
        for (int i = 0; i < 9; i++)
        {
            // The three nested loops of 9 append 729 points from (0,0,0) to (8,8,8), with z
            // changing fastest; the list is appended to, not cleared.
            for (int j = 0; j < 9; j++)
            {
                for (int k = 0; k < 9; k++)
                {
                    //지정된 큐브만큼 data insert.
                    cubeGridInit.Add(new Vector3(i, j, k));
                }
            }
        }
    }

    #region Time

    /// <summary>
    /// 현재 시각을 초 단위로 환산해서 리턴
    /// </summary>
    /// <returns></returns>
    public static double getCurrentTickSecs()
    {
        // A tick is 100 ns, so seconds need 1e7 (10e6).
        return System.DateTime.Now.Ticks / 10e6;
    }

    public static System.DateTime getCurrentSecs()
    {
        return System.DateTime.Now;
    }

    public static double getDurationFrom(double startTick)
    {
        // 현재 시간을 초 단위로 변경한 값
        double currentTimeTick = System.DateTime.Now.Ticks / 10e6;

        // duration으로 변경
        currentTimeTick = currentTimeTick - startTick;

        // The result is the seconds elapsed since a value from getCurrentTickSecs: a start of
        // 100.0 with a current reading of 102.5 gives 2.5.
        return currentTimeTick;
    }

    public static double getGapTime(System.DateTime startSecs)
    {
        System.DateTime curSecs = System.DateTime.Now;

        System.TimeSpan t = curSecs - startSecs;

        // Gives the elapsed wall-clock seconds since startSecs; a startSecs in the future gives a
        // negative value.
        double result = t.Ticks / 10e6f;

        return result;
    }

    #endregion

    #region Device Setting

    /// <summary>
    /// 입력된 값을 해상도에 따라 변경하여 리턴한다.
    /// </summary>
    /// <param name="fInput">변경 할 값</param>
    /// <returns>변경된 값</returns>
    public static float getDevicePtAdjustValue(float fInput)
    {
        return fInput * getDevicePtAdjustMultipleValue();
    }

    /// <summary>
    /// 입력된 값을 해상도에 따라 변경하여 리턴한다.
    /// </summary>
    /// <returns>변경된 값</returns>
    public static float getDevicePtAdjustMultipleValue()
    {
        // The scale is 397 divided by the screen width in pixels: a width of 794 gives 0.5, so
        // getDevicePtAdjustValue(100) returns 50.
        float fx = 397f / Screen.width;

        return fx;
    }

    #endregion

    #region Network Setting

    /// <summary>
    /// 현재 단말기 네트워크 연결 상태를 체크한다.
    /// </summary>
    /// <returns>0 : 연결 안됨, 1 : WIFI, 2 : LTE / 3G</returns>
    public static int getNetworkStatus()
    {
        int ret_status = 0;

        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork: // WIFI 사용
                ret_status = 1;
                break;

            case NetworkReachability.ReachableViaCarrierDataNetwork: // LTE or 3G
                ret_status = 2;
                break;

            case NetworkReachability.NotReachable: // 연결 안됨
                ret_status = 0;
                break;
        }

        return ret_status;
    }

    /// <summary>
    /// 네트워크 연결 상태를 체크
    /// </summary>
    /// <returns>true : 네트워크 연결 됨, false : 될 안됨</returns>
    public static bool IsNetworkAvailable()
    {
        // True for LAN or Wi-Fi (1) or carrier data (2), and false only for status 0.
        return (getNetworkStatus() == 0) ? false : true;
    }

#endregion
}
