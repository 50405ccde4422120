/// <summary>
/// Game progress read by the ad rules.
/// </summary>
public class TGameData
{
    public static int NextLevel;
}
