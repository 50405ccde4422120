using UnityEngine;

namespace UI
{
    public class BaseView : MonoBehaviour
    {
        public string source;
        public CutoutSafeArea safeArea;

        private BaseContext _context;

        internal void Init()
        {
            OnInit();
        }

        /// <summary>
        /// Runs once, when UIManager creates the view.
        /// </summary>
        protected virtual void OnInit()
        {
        }

        public virtual void OnEnter(BaseContext context)
        {
            _context = context;
        }

        public virtual void OnExit(BaseContext context)
        {
        }

        public void SetActive(bool value)
        {
            gameObject.SetActive(value);
        }

        /// <summary>
        /// Pops the topmost open context of this view's type.
        /// </summary>
        public void UIPopSelf()
        {
            ContextManager.Instance.Pop(_context.ViewType);
        }
    }
}
