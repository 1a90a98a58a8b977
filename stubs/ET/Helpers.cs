// Stand-in for the ET framework's helpers (ETHotfix.Log, JsonHelper, ErrorCode).
using System;

namespace ETHotfix
{
    /// <summary>
    /// Writes to standard output, one line each.
    /// </summary>
    public static class Log
    {
        public static void Info(string message)
        {
            Console.WriteLine(message);
        }

        public static void Warning(string message)
        {
            Console.WriteLine("warning: " + message);
        }

        public static void Error(string message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public static class JsonHelper
    {
        public static T FromJson<T>(string json)
        {
            return LitJson.JsonMapper.ToObject<T>(json);
        }
    }

    public static class ErrorCode
    {
        public const int ERR_Success = 0;
    }
}
