/*
 * Static front for a launch screen's status text and percentage label. SetProgress forwards to the
 * instance registered in Awake, which tweens the shown percentage to the target over one second,
 * and SetActive(false) destroys that instance.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LaunchView : MonoBehaviour
{
    private static LaunchView view;
    public Text contextTxt;
    public Text progressTxt;
    int curProgress;
    Tween tween;

    void Awake()
    {
        view = this;
    }

    void _SetProgress(string context, int progress)
    {
        if (contextTxt)
        {
            contextTxt.text = context;
        }

        if (tween != null)
        {
            tween.Kill();
        }

        //这里不要复用data变量，因为lambda表达式得到的依然是引用而不是值的拷贝
        var curData = curProgress;
        // A call with the value already shown gets zero duration. A new call kills the running
        // tween and starts from the last value shown.
        tween = DOTween.To(() => curData, (x) => curData = x, progress, curProgress == progress ? 0 : 1f);
        tween.OnUpdate(() =>
        {
            if (progressTxt != null)
                progressTxt.text = string.Format("{0}%", curData);
            curProgress=curData;
        }).OnComplete(() => tween = null);
    }

    public static void SetActive(bool value)
    {
        if (view == null)
            return;
        if (value == false)
        {
            Destroy(view.gameObject);
            view = null;
        }
    }

    /// <summary>
    /// 显示进度条
    /// </summary>
    /// <param name="progress"></param>
    public static void SetProgress(string context, int progress)
    {
        if (view)
        {
            view._SetProgress(context, progress);
        }
    }
}
