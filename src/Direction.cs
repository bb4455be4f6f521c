namespace CarRace
{
    /// <summary>
    /// The way a car moves across the lanes: its value is the number of lanes it moves.
    /// </summary>
    public enum Direction
    {
        Left = -1,
        None = 0,
        Right = 1
    }
}
