// Stand-in for BDFramework's global BDebug (framework not available here): log lines go to standard output.
public static class BDebug
{
    public static void Log(object message)
    {
        System.Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        System.Console.WriteLine("Error: " + message);
    }
}
