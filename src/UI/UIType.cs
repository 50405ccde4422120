/*
 * Each UIType instance names a view by the Resources path of its prefab, and the static fields are
 * the shared instances.
 */
namespace UI
{
    /// <summary>
    /// One view: the Resources path of its prefab.
    /// </summary>
    public class UIType
    {
        public string Path { get; private set; }

        /// <summary>
        /// UIManager's cache matches keys by reference, so a new UIType with an existing path
        /// builds a second view.
        /// </summary>
        public UIType(string path)
        {
            Path = path;
        }

        public static readonly UIType SettingView = new UIType("Prefabs/UI/SettingView");
        public static readonly UIType SceneLoadingView = new UIType("Prefabs/UI/SceneLoadingView");
        public static readonly UIType TipView = new UIType("Prefabs/UI/TipView");
        public static readonly UIType PauseView = new UIType("Prefabs/UI/PauseView");
        public static readonly UIType DialogView = new UIType("Prefabs/UI/DialogView");
    }
}
