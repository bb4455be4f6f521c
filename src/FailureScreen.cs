/*
 * Shows the failure backdrop and waits for a tap on the retry area, which starts gameplay again
 * through RaiseGameplayEvent. Initialize must run first, because it loads both textures and builds
 * the rectangles that Update and Draw read. While m_whiteraise is set, Draw shows a short
 * white-circle flash and raises the gameplay event when it ends.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace CarRace
{
    internal class FailureScreen : Level
    {


        public override void Initialize(ContentManager content, SpriteBatch spritebatch, GraphicsDeviceManager graphicsdevicemanager, float width, float height, int levelnum)
        {
            base.Initialize(content, spritebatch, graphicsdevicemanager, width, height, levelnum);

            m_showFly = false;
            m_showCarObsPOs = true;
            m_failureScreen = m_content.Load<Texture2D>("failurescreen");
            m_whiteCircle = m_content.Load<Texture2D>("whitecircle");

            // Both rectangles use the same scaled box (253, 466, 101×101), shifted right by Gap,
            // so the flash sits exactly on the retry button.
            m_retryRect = new Rectangle((int)(253 * m_scalingWidth) + Gap, (int)(466 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            m_whiteRect = new Rectangle((int)(253 * m_scalingWidth) + Gap, (int)(466 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
        }

        public override void Update(GestureSample gesture, GameTime gametime)
        {
            if (gesture.GestureType == GestureType.Tap)
            {
                // The tap becomes a scaled 101×101 box with its top-left corner at the touch
                // point, so a touch a little above or left of the button still hits it.
                var tap = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y, (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));

                if (tap.Intersects(m_retryRect))
                {
                    RaiseGameplayEvent();
                }
            }
        }

        public override void Draw(GameTime gametime)
        {
            base.Draw(gametime);
            
            m_spriteBatch.Draw(m_failureScreen, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);

            if (m_whiteraise)
            {
                m_spriteBatch.Draw(m_whiteCircle, m_whiteRect, Color.White);
                
                // Counting from 0, m_delay goes from 1 to 5 over five Draw calls and wraps to 0 on
                // the sixth, which ends the flash.
                m_delay++;
                if (m_delay > 5)
                {
                    m_delay = 0;
                }

                if (m_delay == 0)
                {
                    m_whiteraise = false;
                    m_startAfterWhiteRaise = true;
                }
            }

            if (m_startAfterWhiteRaise)
            {
                m_startAfterWhiteRaise = false;
                // Clears the post-flash counter before the event hands control away.
                m_RaiseAfterDelay = 0;
                RaiseGameplayEvent();
            }
        }
    }
}
