/*
 * Displays the instruction image across the screen and switches to gameplay through
 * RaiseGameplayEvent on the first tap. Initialize must load the texture before Draw uses it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace CarRace
{
    internal class IntroductionScreen : Level
    {
        public override void Initialize(ContentManager content, SpriteBatch spritebatch, GraphicsDeviceManager graphicsdevicemanager, float width, float height, int levelnum)
        {
            base.Initialize(content, spritebatch, graphicsdevicemanager, width, height, levelnum);

            m_showFly = false;
            m_showCarObsPOs = true;
            m_introductionScreen = m_content.Load<Texture2D>("instructionscreen");
        }
        public override void Update(GestureSample gesture, GameTime gametime)
        {
            // There is no hit test, so a tap at any position counts.
            if (gesture.GestureType == GestureType.Tap)
            {
                RaiseGameplayEvent();
            }
        }

        public override void Draw(GameTime gametime)
        {
            base.Draw(gametime);
            
            // Drawn at x = Gap with the full screen width and height, like the other screens'
            // backdrops.
            m_spriteBatch.Draw(m_introductionScreen, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);
        }
    }
}
