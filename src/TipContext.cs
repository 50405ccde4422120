/*
 * Carries a tip's text, which is localized through LangProxy on creation, along with its display
 * time, an id from a shared counter and an optional completion callback.
 */
using System;
using UI;

public class TipContext : BaseContext
{
    public int id;
    public string content;
    public float duraction;
    public Action completed;

    public TipContext(string _content, float _duraction, UIType uiType) : base(uiType)
    {
        id = sequeId++;
        content = LangProxy.Instance.getText(_content);
        duraction = _duraction;
    }

    private static int sequeId = 0;
}
