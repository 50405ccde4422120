using UI;

/// <summary>
/// Context for the pause view, carrying the scores it shows.
/// </summary>
public class PauseContext : BaseContext
{
    public int score;
    public int highScore;

    public PauseContext(int score, int highScore) : base(UIType.PauseView)
    {
        this.score = score;
        this.highScore = highScore;
    }
}
