/// <summary>
/// Contract for a score service that is started, sent scores and shut down.
/// </summary>
public interface ScoreInterface
{
    void Init();
    void Shutdown();
    void ReportScore(int __score);
}
