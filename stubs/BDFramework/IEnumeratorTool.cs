// Stand-in for BDFramework's global IEnumeratorTool (framework not available here): coroutines run on the engine loop.
public static class IEnumeratorTool
{
    public static int StartCoroutine(System.Collections.IEnumerator routine)
    {
        return UnityEngine.EngineLoop.StartCoroutine(routine);
    }

    public static void StopCoroutine(int id)
    {
        UnityEngine.EngineLoop.StopCoroutine(id);
    }
}
