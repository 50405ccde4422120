/*
 * Loading screen: on enter it listens for LOADING_PROCESS messages that drive a fill bar and shows
 * a random hint icon and text. It removes the listener on exit.
 */
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class SceneLoadingView : BaseView
{
    List<string> hintTexts;
    public List<Sprite> hintIcons;
    public Image process;
    public Image hintIcon;
    public Text hintTxt;

    protected override void OnInit()
    {
        base.OnInit();
        hintTexts = LangProxy.Instance.getTexts("LB_LOADING_TIPS");
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
        SetActive(true);
        Message.AddListener(MsgType.LOADING_PROCESS, OnLoadingProcess);
        RandomInfo();
        SetBarValue(0);
    }

    public void RandomInfo()
    {
        // One index picks both the icon and the text, so hints pair by position. With no icons,
        // Random.Range(0, 0) gives 0 and only the first text shows.
        var index = Random.Range(0, hintIcons.Count);
        if (index >= 0 && hintIcons.Count > index)
        {
            hintIcon.sprite = hintIcons[index];
            hintIcon.SetNativeSize();
        }

        if (index >= 0 && hintTexts.Count > index)
        {
            hintTxt.text = hintTexts[index];
        }
        else
        {
            hintTxt.text = "";
        }
    }

    void OnLoadingProcess(object obj)
    {
        // The message payload must be a boxed float; an int throws InvalidCastException.
        float progress = (float)obj;
        SetBarValue(progress);
    }

    void SetBarValue(float value)
    {
        Debug.LogFormat("SetLoading:{0}",value);
        if (process)
        {
            process.fillAmount = value;
        }
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        Message.RemoveListener(MsgType.LOADING_PROCESS, OnLoadingProcess);
        SetActive(false);
    }
}
