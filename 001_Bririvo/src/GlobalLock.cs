/// <summary>
/// Hands out one process-wide lock object, created on first use. CompareExchange makes racing first
/// callers all receive the same instance.
/// </summary>
internal class GlobalLock
{
    private static object syncRoot = null;

    public GlobalLock()
    {
    }

    public static object Get()
    {
        if (syncRoot == null)
        {
            System.Threading.Interlocked.CompareExchange(ref syncRoot, new object(), null);
        }
        return syncRoot;
    }
}
