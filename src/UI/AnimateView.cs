using UnityEngine;

namespace UI
{
    /// <summary>
    /// A view with an Animator. Leaving ("OnExit" on exit, or the "Close" state) ends with
    /// OnExitAnimateEnd once that clip's length has passed.
    /// </summary>
    public class AnimateView : BaseView
    {
        protected Animator _animator;

        private BaseContext _exitContext;

        protected override void OnInit()
        {
            base.OnInit();
            _animator = GetComponent<Animator>();
        }

        public override void OnEnter(BaseContext context)
        {
            base.OnEnter(context);
            // Entering again cancels a pending exit end, so it cannot hide the new content.
            CancelInvoke("ExitAnimateEnd");
        }

        public override void OnExit(BaseContext context)
        {
            base.OnExit(context);
            PlayAnimation("OnExit", -1);
            WaitExitAnimate(context, "OnExit");
        }

        public void PlayAnimation(string stateName, int layer)
        {
            _animator.Play(stateName, layer);
        }

        public void SetAnimatorState(BaseContext context, string state)
        {
            PlayAnimation(state, -1);
            if (state == "Close")
            {
                WaitExitAnimate(context, state);
            }
        }

        private void WaitExitAnimate(BaseContext context, string clipName)
        {
            _exitContext = context;
            CancelInvoke("ExitAnimateEnd");
            Invoke("ExitAnimateEnd", GameUtil.GetClipLength(_animator, clipName));
        }

        private void ExitAnimateEnd()
        {
            OnExitAnimateEnd(_exitContext);
        }

        protected virtual void OnExitAnimateEnd(BaseContext context)
        {
        }
    }
}
