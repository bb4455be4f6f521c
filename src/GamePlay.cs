using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace CarRace
{
    /// <summary>
    /// The race: the car keeps to one of three lanes and a tap beside it moves it one lane that
    /// way; each obstacle that leaves the bottom scores a point, and a hit raises the failure event.
    /// </summary>
    internal class GamePlay : Level
    {
        // Lane centres of the 600-unit layout lie at one, two and three lane widths.
        private const float LaneWidth = 150;
        private const float ObstacleSpeed = 6;

        private readonly Score m_score;
        private readonly Random m_random = new Random();
        private Texture2D m_road;
        internal ObjectParams m_car;
        internal List<ObjectParams> m_obstacles = new List<ObjectParams>();

        public GamePlay(Score score)
        {
            m_score = score;
        }

        public override void Initialize(ContentManager content, SpriteBatch spritebatch, GraphicsDeviceManager graphicsdevicemanager, float width, float height, int levelnum)
        {
            base.Initialize(content, spritebatch, graphicsdevicemanager, width, height, levelnum);

            // Each run starts at 0 for its level; the best score stays in Score.BestPoints.
            m_score.CalculateScore(-1, m_levelNum);

            m_road = m_content.Load<Texture2D>("road");
            m_car = NewObject("car", 2 * LaneWidth, 800, 0);
            m_obstacles.Add(NewObject("obstacle", RandomLane(), -140, ObstacleSpeed));
            m_obstacles.Add(NewObject("obstacle", RandomLane(), -700, ObstacleSpeed));
        }

        private ObjectParams NewObject(string texture, float x, float y, float speed)
        {
            var item = new ObjectParams { Texture = m_content.Load<Texture2D>(texture), PositionX = x, PositionY = y, Speed = speed };
            Place(item);
            return item;
        }

        /// <summary>
        /// Sets the object's screen rectangle from its layout position, PositionX being its centre.
        /// </summary>
        private void Place(ObjectParams item)
        {
            item.Rectangle = new Rectangle((int)((item.PositionX - item.Texture.Width / 2) * m_scalingWidth) + Gap, (int)(item.PositionY * m_scalingHeight), (int)(item.Texture.Width * m_scalingWidth), (int)(item.Texture.Height * m_scalingHeight));
        }

        private float RandomLane()
        {
            return LaneWidth * m_random.Next(1, 4);
        }

        public override void Update(GestureSample gesture, GameTime gametime)
        {
            if (gesture.GestureType == GestureType.Tap)
            {
                m_car.Direction = gesture.Position.X < m_car.Rectangle.Left ? Direction.Left : gesture.Position.X > m_car.Rectangle.Right ? Direction.Right : Direction.None;
                m_car.PositionX = MathHelper.Clamp(m_car.PositionX + (int)m_car.Direction * LaneWidth, LaneWidth, 3 * LaneWidth);
                Place(m_car);
            }

            foreach (ObjectParams obstacle in m_obstacles)
            {
                obstacle.PositionY += obstacle.Speed;
                if (obstacle.PositionY > 976)
                {
                    // Passed: a point, and the obstacle comes back above the top in a random lane.
                    m_score.CalculateScore(1, m_levelNum);
                    if (m_score.EnableSound)
                    {
                        MediaPlayer.Play(m_score.m_scoreEffect);
                    }
                    obstacle.PositionY -= 976 + obstacle.Texture.Height;
                    obstacle.PositionX = RandomLane();
                }
                Place(obstacle);

                if (obstacle.Rectangle.Intersects(m_car.Rectangle))
                {
                    RaiseFailureEvent();
                    return;
                }
            }
        }

        public override void Draw(GameTime gametime)
        {
            base.Draw(gametime);

            m_spriteBatch.Draw(m_road, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);
            foreach (ObjectParams obstacle in m_obstacles)
            {
                m_spriteBatch.Draw(obstacle.Texture, obstacle.Rectangle, Color.White);
            }
            m_spriteBatch.Draw(m_car.Texture, m_car.Rectangle, Color.White);
        }
    }
}
