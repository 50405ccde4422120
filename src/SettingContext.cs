/*
 * Context whose only role is to name UIType.SettingView.
 */
using UI;

public class SettingContext : BaseContext
{
    public SettingContext() : base(UIType.SettingView)
    {
    }
}
