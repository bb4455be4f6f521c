/*
 * Mutable holder of settings for one on-screen object: its position, speed, direction and path,
 * how it is drawn, scaled and coloured, and the graphics and content services it uses. It has no
 * logic of its own.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace CarRace
{
    public class ObjectParams
    {
        public SpriteBatch Sprite;

        public SpriteBatch SpriteBatch { get; set; }

        public float PositionX { get; set; }

        public float PositionY { get; set; }

        public bool IsObjectActive { get; set; }

        public GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        public ContentManager ContentManager { get; set; }

        public float Speed { get; set; }

        /// <summary>
        /// Starts as an empty list, so points can be added without a null check.
        /// </summary>
        public List<Vector2> Path = new List<Vector2>();

        public Vector2 Vector { get; set; }

        public Rectangle Rectangle { get; set; }

        public Direction Direction { get; set; }

        public int ObjectId { get; set; }

        public int Score { get; set; }

        public bool Freeze { get; set; }

        public double Rotation { get; set; }

        public Texture2D Texture { get; set; }

        public float ScalingWidth { get; set; }
        /// <summary>
        /// Per-axis factors that convert design coordinates to the actual screen, like the scaling
        /// the screens above apply.
        /// </summary>
        public float ScalingHeight { get; set; }

        public float ScreenWidth { get; set; }
        public float ScreenHeight { get; set; }

        public Color Color { get; set; }
    }
}
