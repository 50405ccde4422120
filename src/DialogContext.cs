using System;
using UI;

/// <summary>
/// Context for the dialog view; callback runs when the player confirms.
/// </summary>
public class DialogContext : BaseContext
{
    public string source;
    public Action callback;

    public DialogContext(string _source, Action _callback) : base(UIType.DialogView)
    {
        source = _source;
        callback = _callback;
    }

    /// <summary>
    /// Opens the exit confirmation dialog.
    /// </summary>
    public static void PushExitAffirm(string source, Action callback)
    {
        ContextManager.Instance.Push(new DialogContext(source, callback));
    }
}
