/*
 * A static logging front with overloads matching Debug's Log, LogError, LogWarning and
 * LogException. Every method body is empty, so calls through it produce no output and have no
 * effect.
 */
using UnityEngine;
using System;

public sealed class MyLog
{
    public static void Log(object message)
    {
    }

    public static void Log(object message, GameObject obj)
    {
    }

    public static void LogError(object message)
    {
    }

    public static void LogError(object message, GameObject obj)
    {
    }

    public static void LogWarning(object message)
    {
    }

    public static void LogWarning(object message, GameObject obj)
    {
    }

    public static void LogException(System.Exception exception)
    {
    }
}
