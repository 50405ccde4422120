/*
 * Toast view: each enter sets the tip text, plays the enter animation and schedules its own pop
 * after the tip's duration. The end of the exit animation hides the view, runs the tip's completed
 * callback and disables the animator.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

public class TipView : AnimateView
{
    TipContext context;
    public Text contextTxt;
    public CanvasGroup canvasGroup;
 
    private float showTime;
    public  RectTransform panel;
    public ContentSizeFitter fitter;
    private TipContext _tipContext;
    public override void OnEnter(BaseContext context)
    {
        _tipContext = null;
        // isStart becomes true 0.15 seconds later, when OnEnterAnimEnd also stamps showTime.
        isStart = false;
        contextTxt.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        fitter.SetLayoutVertical();
        LayoutRebuilder.ForceRebuildLayoutImmediate(panel);
        base.OnEnter(context);
        _tipContext = context as TipContext;
        canvasGroup.alpha = 0;
        // context must be a TipContext; others leave _tipContext null, and this line then throws.
        contextTxt.text = _tipContext.content;
        SetActive(true);
        _animator.enabled = true;
        PlayAnimation("OnEnter", -1);
        CancelInvoke("OnEnterAnimEnd");
        // Timers run independently of the view: the pop after duraction seconds closes the view
        // only while it still shows this tip.
        Timer.Register(0.15f, OnEnterAnimEnd);
        var tip = _tipContext;
        Timer.Register(_tipContext.duraction, () => { if (_tipContext == tip) UIPopSelf(); });
    }

    private bool isStart = true;
    private void OnEnterAnimEnd()
    {
        showTime = Time.timeSinceLevelLoad;
        isStart = true;
    }

    private void Update()
    {
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        isStart = false;
        if (gameObject.activeSelf)
        {
            PlayAnimation("OnExit", -1);
        }
    }

    protected override void OnExitAnimateEnd(BaseContext context)
    {
        base.OnExitAnimateEnd(context);
        SetActive(false);
        if (_tipContext != null)
        {
            _tipContext.completed?.Invoke();
        }

        // Clearing the tip here means a pending pop timer for it no longer matches, so it does
        // nothing.
        _tipContext = null;
        _animator.enabled = false;
    }
}
