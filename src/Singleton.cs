using UnityEngine;

/// <summary>
/// Finds an existing T in the scene or makes a persistent one on first access.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    // 1
    public static T _instance;
    private static object _lock = new object();
    private static bool applicationIsQuitting = false;


    // 2
    public static T Instance
    {
        get
        {
            // After any instance is destroyed, Instance returns null for the rest of the run, so
            // callers must handle null.
            if (applicationIsQuitting)
                return null;

            // 2.1 lock을 걸어 멀티스레드에서도 한 개의 스레드만 안전하게 싱글톤을 생성할 수 있도록 구성
            lock (_lock)
            {
                // 2.2 유니티의 null 연산자를 체크하여 null인지 체크
                if (_instance == null)
                {
                    // 2.3 null이면 
                    _instance = (T)FindObjectOfType(typeof(T));

                    // 참조중인 객체가 있다면 문제가 있음 return
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        // With more than one T present the first found is returned without
                        // creating another.
                        return _instance;
                    }

                    // 2.4 인스턴스가 없다면 새로운 게임오브젝트를 생성하고 각 맵에 종속되지 않도록 싱글톤 컴포넌트를 붙여준다.
                    if (_instance == null)
                    {
                        var singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T).ToString();

                        // Only the created object survives scene loads; one found in the scene
                        // keeps its own lifetime.
                        DontDestroyOnLoad(singleton);
                    }
                }

                return _instance;
            }
        }
    }

    // 싱글톤 파괴 에러 방지
    public virtual void OnDestroy()
    {
        // The flag is static per T, so destroying any T instance sets it.
        applicationIsQuitting = true;
    }
}
