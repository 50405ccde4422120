namespace ThirdSdk
{
    /// <summary>
    /// Events dispatched through ThirdInnerSdk.ThirdEvent.
    /// </summary>
    public enum THIRD_EVENT_TYPE
    {
        USER_START,
    }
}
