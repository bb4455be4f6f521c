using System;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CarRace.Tests
{
    /// <summary>
    /// Each job through a real Game1, one at a time: a gesture is handed to the current page as
    /// the game hands it, and frames run one by one.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// The saved score goes to a folder of the tests' own, not to the user's.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOwnConfigFolder()
        {
            string folder = Directory.CreateTempSubdirectory("CarRace.Tests").FullName;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        internal static Game1 Start(int savedBest)
        {
            new SerializeData().Save(new GameData { ScoreData = savedBest });
            var game = new Game1();
            game.RunOneFrame();
            return game;
        }

        private static void Tap(Game1 game, float x, float y)
        {
            game.m_level.Update(new GestureSample(GestureType.Tap, TimeSpan.Zero, new Vector2(x, y), Vector2.Zero, Vector2.Zero, Vector2.Zero), new GameTime());
            game.RunOneFrame();
        }

        /// <summary>
        /// Play, the flash on the home page, the instruction page, and a tap there.
        /// </summary>
        private static GamePlay StartRace(Game1 game)
        {
            Tap(game, 300, 500);
            Assert.IsType<HomePage>(game.m_level);

            for (int frame = 0; frame < 30 && game.m_level is HomePage; frame++)
            {
                game.RunOneFrame();
            }
            Assert.IsType<IntroductionScreen>(game.m_level);

            Tap(game, 10, 10);
            return Assert.IsType<GamePlay>(game.m_level);
        }

        /// <summary>
        /// One obstacle leaves the bottom in the lane left of the car, with the score sound on, then
        /// one meets the car.
        /// </summary>
        private static void PassOneThenHit(Game1 game, GamePlay race)
        {
            ObjectParams obstacle = race.m_obstacles[0];
            obstacle.PositionX = race.m_car.PositionX - 150;
            obstacle.PositionY = 976;
            game.RunOneFrame();
            Assert.Equal(1, game.m_score.Points);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);

            obstacle.PositionX = race.m_car.PositionX;
            obstacle.PositionY = race.m_car.PositionY;
            game.RunOneFrame();
        }

        [Fact]
        public void StartsOnTheHomePageWhereTheSoundToggleTurnsSoundOffAndOn()
        {
            using Game1 game = Start(0);
            Assert.IsType<HomePage>(game.m_level);

            Tap(game, 300, 600);
            Assert.False(game.m_sound);
            Assert.False(game.m_score.EnableSound);

            Tap(game, 300, 600);
            Assert.True(game.m_sound);
            Assert.True(game.m_score.EnableSound);
        }

        [Fact]
        public void PlayShowsTheInstructionPageAfterTheFlashAndATapThereStartsTheRace()
        {
            using Game1 game = Start(0);
            StartRace(game);
        }

        [Fact]
        public void TapsBesideTheCarMoveItOneLaneWithinTheRoad()
        {
            using Game1 game = Start(0);
            GamePlay race = StartRace(game);

            Tap(game, 10, 900);
            Assert.Equal(150, race.m_car.PositionX);
            Tap(game, 10, 900);
            Assert.Equal(150, race.m_car.PositionX);
            Tap(game, 590, 900);
            Assert.Equal(300, race.m_car.PositionX);
        }

        [Fact]
        public void APassedObstacleScoresAndAHitShowsTheFailurePageWithTheBestSaved()
        {
            using Game1 game = Start(0);
            PassOneThenHit(game, StartRace(game));

            Assert.IsType<FailureScreen>(game.m_level);
            Assert.Equal(1, new SerializeData().LoadData().ScoreData);
        }

        [Fact]
        public void RetryStartsANewRaceAtZeroWithTheBestKept()
        {
            using Game1 game = Start(5);
            PassOneThenHit(game, StartRace(game));
            Assert.Equal(5, new SerializeData().LoadData().ScoreData);

            Tap(game, 300, 500);
            Assert.IsType<GamePlay>(game.m_level);
            Assert.Equal(0, game.m_score.Points);
            Assert.Equal(5, game.m_score.BestPoints);
        }

        [Fact]
        public void TheSavedBestScoreIsReadAtTheNextStart()
        {
            using Game1 game = Start(7);
            Assert.Equal(7, game.m_score.BestPoints);
        }
    }
}
