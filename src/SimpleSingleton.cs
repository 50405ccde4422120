/// <summary>
/// Plain C# singleton, created on first access.
/// </summary>
public class SimpleSingleton<T> where T : class, new()
{
    private static T instance;

    public static T GetSingleton()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }
}
