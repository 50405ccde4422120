using UI;
using UnityEngine.UI;

/// <summary>
/// Confirmation dialog with a title, a text and an OK button.
/// </summary>
public class DialogView : BaseView
{
    public Text titleTxt;
    public Text contextTxt;
    public Text okTxt;
    public Button okBtn;
    private DialogContext _dialogContext;

    protected override void OnInit()
    {
        base.OnInit();
        okBtn.onClick.AddListener(OnOkClick);
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
        _dialogContext = context as DialogContext;
        source = _dialogContext.source;
        titleTxt.text = LangProxy.Instance.getText(LangProxy.DIALOG_EXITAFFIRM_TITLE);
        contextTxt.text = LangProxy.Instance.getText(LangProxy.DIALOG_EXITAFFIRM_CONTEXT);
        okTxt.text = LangProxy.Instance.getText(LangProxy.DIALOG_EXITAFFIRM_BTN_OK);
        SetActive(true);
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        SetActive(false);
    }

    void OnOkClick()
    {
        // Pop first, so the dialog is closed before the callback acts.
        var callback = _dialogContext.callback;
        UIPopSelf();
        callback?.Invoke();
    }
}
