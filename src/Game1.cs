using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace CarRace
{
    /// <summary>
    /// The game: a portrait window of the 600 by 976 layout that shows one page at a time, hands
    /// it one gesture a frame and shows the page that the page's events ask for.
    /// </summary>
    public class Game1 : Game
    {
        private const int LevelNum = 1;

        private GraphicsDeviceManager m_graphics;
        private SpriteBatch m_spriteBatch;
        private MouseState m_lastMouse;
        private float m_width;
        private float m_height;
        private int m_gap;
        private SerializeData m_serializeData = new SerializeData();

        internal Level m_level;
        internal Score m_score = new Score();
        internal bool m_sound = true;

        public Game1()
        {
            m_graphics = new GraphicsDeviceManager(this);
            m_graphics.PreferredBackBufferWidth = 600;
            m_graphics.PreferredBackBufferHeight = 976;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            m_spriteBatch = new SpriteBatch(GraphicsDevice);

            // The layout keeps its portrait shape and is centred, Gap to the right, on a wider screen.
            m_height = GraphicsDevice.Viewport.Height;
            m_width = Math.Min(GraphicsDevice.Viewport.Width, m_height * 600 / 976);
            m_gap = (int)(GraphicsDevice.Viewport.Width - m_width) / 2;

            m_score.Gap = m_gap;
            m_score.Initialize(m_graphics, Content, m_width, m_height);
            m_score.m_scoreEffect = Content.Load<Song>("score");
            m_score.EnableSound = m_sound;
            m_score.BestPoints = m_serializeData.LoadData().ScoreData;

            TouchPanel.EnabledGestures = GestureType.Tap;
            Show(new HomePage(m_sound));
        }

        private void Show(Level level)
        {
            level.Gap = m_gap;
            level.Initialize(Content, m_spriteBatch, m_graphics, m_width, m_height, LevelNum);
            level.SoundEnableEvent += sound => m_sound = m_score.EnableSound = sound;
            level.IntroductionEvent += () => Show(new IntroductionScreen());
            level.GameplayEvent += () => Show(new GamePlay(m_score));
            level.FailureEvent += ShowFailure;
            m_level = level;
        }

        /// <summary>
        /// Saves the best score, the higher of the kept best and this run's points, and shows the
        /// failure page.
        /// </summary>
        private void ShowFailure()
        {
            m_serializeData.Save(new GameData { ScoreData = Math.Max(m_score.BestPoints, m_score.Points) });
            Show(new FailureScreen());
        }

        /// <summary>
        /// Hands the page a touch Tap, else a left click as a Tap at the cursor, else no gesture.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            GestureSample gesture = new GestureSample();
            MouseState mouse = Mouse.GetState();
            if (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
            }
            else if (mouse.LeftButton == ButtonState.Pressed && m_lastMouse.LeftButton == ButtonState.Released)
            {
                gesture = new GestureSample(GestureType.Tap, gameTime.TotalGameTime, mouse.Position.ToVector2(), Vector2.Zero, Vector2.Zero, Vector2.Zero);
            }
            m_lastMouse = mouse;

            m_level.Update(gesture, gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            m_spriteBatch.Begin();
            m_level.Draw(gameTime);
            if (m_level is FailureScreen)
            {
                m_score.Draw(m_spriteBatch);
            }
            m_spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
