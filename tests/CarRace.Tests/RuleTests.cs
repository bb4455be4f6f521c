/*
 * Checks Score's per-level totals and font choice, and that SerializeData falls back to a fresh
 * GameData.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace CarRace.Tests
{
    public class ScoreTests
    {
        [Fact]
        public void AddScoreKeepsOneEntryPerLevelAndMinusOneDropsIt()
        {
            var score = new Score();
            score.AddScore(3, 1);
            score.AddScore(2, 1);
            score.AddScore(4, 2);
            // Both calls land on level 1, so 3 plus 2 is 5, and Points sums every level: 5 plus 4
            // is 9.
            Assert.Equal(5, score.ScoreDictionary[1]);
            Assert.Equal(9, score.Points);

            // Minus one removes the level's entry instead of adding to it.
            score.AddScore(-1, 1);
            Assert.False(score.ScoreDictionary.ContainsKey(1));
            Assert.Equal(4, score.Points);

            // Neither call adds an entry for a level that has none.
            score.AddScore(-1, 3);
            score.AddScore(-11, 4);
            Assert.Equal(new[] { 2 }, score.ScoreDictionary.Keys);
        }

        [Fact]
        public void UpdateScoreClearsPointsAndKeepsTheLevels()
        {
            var score = new Score();
            score.AddScore(4, 2);
            score.UpdateScore();
            Assert.Equal(0, score.Points);

            score.AddScore(1, 3);
            // Points comes back as 5, level 2's 4 plus the new 1, so UpdateScore clears the total
            // but not the levels.
            Assert.Equal(5, score.Points);
        }

        [Fact]
        public void InitializePicksTheFontByTheWidth()
        {
            using Game1 game = GameTests.Start(0);
            var score = new Score();
            // Widths on either side of 600 and 2560 mark where the font changes.
            foreach ((float width, string font) in new[] { (600f, "small"), (601f, "big"), (2560f, "big"), (2561f, "verybig") })
            {
                score.Initialize(null, game.Content, width, 976);
                Assert.Same(game.Content.Load<SpriteFont>(font), score.m_font);
            }
        }
    }

    public class SerializeDataTests
    {
        [Fact]
        public void AMissingOrUnreadableFileGivesAFreshGameData()
        {
            var data = new SerializeData();
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CarRace.xml");

            File.Delete(path);
            Assert.Equal(0, data.LoadData().ScoreData);

            // Text that is not the saved format also gives the fresh data.
            File.WriteAllText(path, "not a saved game");
            Assert.Equal(0, data.LoadData().ScoreData);
        }
    }
}
