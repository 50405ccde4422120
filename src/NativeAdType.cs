/// <summary>
/// Slot of a native ad UI; None is the unset value.
/// </summary>
public enum NativeAdType
{
    None = 0,
    LevelComplete,
    Banner
}
