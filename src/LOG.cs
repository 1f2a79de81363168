/*
 * Static logging wrapper over Unity's Debug: w, e, exception and d each prefix their message and
 * print only when their flag is set in m_enumDebugLevel. Every public method except
 * SetDebugLoggingLevel is marked Conditional("DEBUG"), so calls to them, arguments included, are
 * compiled away wherever DEBUG is not defined.
 */
using LitJson;
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class LOG
{
    // 디버그 레벨 지정
    public static DebugLevel m_enumDebugLevel = (
        LOG.DebugLevel.DEBUG_WARN |
        LOG.DebugLevel.DEBUG_ERROR |
        LOG.DebugLevel.DEBUG_EXCEPTION |
        LOG.DebugLevel.DEBUG_INFO);

    /// <summary>
    /// Values are bits and combine: DEBUG_WARN | DEBUG_ERROR is 3, which lets w and e print and
    /// silences exception and d, while DEBUG_NOTHING silences all four.
    /// </summary>
    [Flags]
    public enum DebugLevel
    {
        DEBUG_NOTHING   = 0,
        DEBUG_WARN      = 1,
        DEBUG_ERROR     = 2,
        DEBUG_EXCEPTION = 4,
        DEBUG_INFO      = 8,
    }

    public static void SetDebugLoggingLevel( DebugLevel eLevel )
    {
        m_enumDebugLevel = eLevel;
    }

    [Conditional("DEBUG")]
    public static void ClearConsole()
    {
        Debug.ClearDeveloperConsole();
    }

    private static string WARN_MESSAGE = "Warning : ";
    [Conditional("DEBUG")]
    public static void w(object cMessage) 
    { 
        if( ( LOG.m_enumDebugLevel & LOG.DebugLevel.DEBUG_WARN ) != 0 ) 
        {
            Debug.LogWarning( WARN_MESSAGE + cMessage ); 
        }
    }

    private static string ERROR_MESSAGE = "Error : ";
    [Conditional("DEBUG")]
    public static void e(object cMessage)
    {
        if ((LOG.m_enumDebugLevel & LOG.DebugLevel.DEBUG_ERROR) != 0)
        {
            Debug.LogError(ERROR_MESSAGE + cMessage);
        }
    }

    private static string EXCEPTION_MESSAGE = "Exception : ";
    [Conditional("DEBUG")]
    public static void exception(object cMessage)
    {
        if ((LOG.m_enumDebugLevel & LOG.DebugLevel.DEBUG_EXCEPTION) != 0)
        {
            // The text is wrapped in a fresh Exception so it appears as an exception entry; a
            // passed exception object contributes only its ToString text.
            Debug.LogException(new Exception(EXCEPTION_MESSAGE + cMessage));
        }
    }

    private static string INFO_MESSAGE = "Info : ";
    [Conditional("DEBUG")]
    public static void d(object cMessage)
    {
        if ((LOG.m_enumDebugLevel & LOG.DebugLevel.DEBUG_INFO) != 0)
        {
            Debug.Log(INFO_MESSAGE + cMessage);
        }
    }

    [Conditional("DEBUG")]
    public static void Assert(bool condition) { }

    /// <summary>
    /// Json 타입값을 문자열로 변환 출력
    /// </summary>
    [Conditional("DEBUG")]
    public static void jsonLog(string position, object obj)
    {
        // No level flag is checked here; the serialized JSON string is printed after the position
        // and a colon.
        JsonData jsonData = JsonMapper.ToJson(obj);
        Debug.Log(position + ':' + jsonData);
    }
}
