/*
 * Context that names the scene loading view; Pop closes it by type.
 */
using UI;

public class SceneLoadingContext : BaseContext
{
    public SceneLoadingContext() : base(UIType.SceneLoadingView)
    {
    }

    public static void Pop()
    {
        ContextManager.Instance.Pop(UIType.SceneLoadingView);
    }
}
