using System.Collections.Generic;

namespace UI
{
    /// <summary>
    /// Stack of open contexts. Push enters the context's view, Pop exits it.
    /// </summary>
    public class ContextManager
    {
        public static readonly ContextManager Instance = new ContextManager();

        private List<BaseContext> _contexts = new List<BaseContext>();

        public void Push(BaseContext context)
        {
            _contexts.Add(context);
            UIManager.GetSingleton().GetSingleView(context.ViewType).OnEnter(context);
        }

        /// <summary>
        /// Pops the topmost context of that view type; does nothing if none is open.
        /// </summary>
        public void Pop(UIType viewType)
        {
            for (int i = _contexts.Count - 1; i >= 0; i--)
            {
                if (_contexts[i].ViewType == viewType)
                {
                    PopAt(i);
                    return;
                }
            }
        }

        private void PopAt(int index)
        {
            BaseContext context = _contexts[index];
            _contexts.RemoveAt(index);
            UIManager.GetSingleton().GetSingleView(context.ViewType).OnExit(context);
        }

        public static void PushTip(string text, float seconds)
        {
            Instance.Push(new TipContext(text, seconds, UIType.TipView));
        }
    }
}
