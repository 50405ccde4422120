namespace UI
{
    /// <summary>
    /// The data one opening of a view carries.
    /// </summary>
    public class BaseContext
    {
        public UIType ViewType { get; private set; }

        public BaseContext(UIType viewType)
        {
            ViewType = viewType;
        }
    }
}
