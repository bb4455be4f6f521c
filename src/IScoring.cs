namespace CarRace
{
    /// <summary>
    /// The score calls a level makes on the score it is given.
    /// </summary>
    public interface IScoring
    {
        void CalculateScore(int score, int level);

        void UpdateScore();

        void AddScore(int score, int level);
    }
}
