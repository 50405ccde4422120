/// <summary>
/// Declares no named values, so only zero or cast integers occur.
/// </summary>
public enum ItemType
{
}
