/*
 * Shows the home screen with a sound toggle and a play button, and the constructor's flag picks
 * which toggle image is drawn. Tapping the toggle flips m_sound and reports it through
 * RaiseSoundEnableEvent. Tapping play starts a white-circle flash, after which Draw waits a
 * further count before RaiseIntroductionEvent. Initialize must run before Update or Draw, since it
 * loads the textures and builds the hit rectangles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace CarRace
{
    internal class HomePage : Level
    {
        public HomePage(bool sound)
        {
            m_sound = sound;
        }

        public override void Initialize(ContentManager content,SpriteBatch spritebatch,GraphicsDeviceManager graphicsdevicemanager, float width, float height, int levelnum)
        {
            base.Initialize(content, spritebatch, graphicsdevicemanager, width, height,levelnum);

            m_showFly = false;
            m_showCarObsPOs = true;
            m_homePage = m_content.Load<Texture2D>("homepage");
            m_whiteCircle = m_content.Load<Texture2D>("whitecircle");
            m_soundOnText = m_content.Load<Texture2D>("soundon");
            m_soundOffText = m_content.Load<Texture2D>("soundoff");

            // The on and off rectangles start at the same scaled point (270, 588), each sized from
            // its own texture, so both images share one toggle spot.
            m_soundOnRect = new Rectangle((int)(270 * m_scalingWidth) + Gap, (int)(588 * m_scalingHeight), (int)(m_soundOnText.Width * m_scalingWidth), (int)(m_soundOnText.Height * m_scalingHeight));
            m_soundOffRect = new Rectangle((int)(270 * m_scalingWidth) + Gap, (int)(588 * m_scalingHeight), (int)(m_soundOffText.Width * m_scalingWidth), (int)(m_soundOffText.Height * m_scalingHeight));
            m_playRect = new Rectangle((int)(253 * m_scalingWidth) + Gap, (int)(466 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            m_whiteRect = new Rectangle((int)(253 * m_scalingWidth) + Gap, (int)(466 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
        }

        public override void Update(GestureSample gesture,GameTime gametime)
        {
            if (gesture.GestureType == GestureType.Tap)
            {
                
                // The finger is treated as a scaled 50×50 box whose top-left corner is the touch
                // point.
                var tap = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y,(int)(50*m_scalingWidth),(int)(50*m_scalingHeight));

                // The two sound rectangles overlap, so m_sound decides the direction. With sound
                // on, the first branch turns it off. With sound off, the first test fails and the
                // else branch turns it on. Without the check, a tap while off would land in the
                // first branch and sound could never come back on.
                if (tap.Intersects(m_soundOnRect) && m_sound)
                {
                    m_sound = false;
                    RaiseSoundEnableEvent(m_sound);
                }
                else if (tap.Intersects(m_soundOffRect))
                {
                    m_sound = true;
                    RaiseSoundEnableEvent(m_sound);
                }
                // This test sits outside the else chain, so a tap overlapping both the toggle and
                // play areas triggers both.
                if (tap.Intersects(m_playRect))
                {
                    m_whiteraise = true;
                }
            }
        }

        public override void Draw(GameTime gametime)
        {
            base.Draw(gametime);
            
            m_spriteBatch.Draw(m_homePage, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);

            if (m_sound)
            {
                m_spriteBatch.Draw(m_soundOnText, m_soundOnRect, Color.White);
            }
            else
            {
                m_spriteBatch.Draw(m_soundOffText, m_soundOffRect, Color.White);
            }

            if (m_whiteraise)
            {
                m_spriteBatch.Draw(m_whiteCircle, m_whiteRect, Color.White);
                
                // Counting from 0, m_delay wraps to 0 on the sixth Draw call, which ends the
                // flash.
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
                // The counter rises twice per Draw, so from 0 the check sees 1, 3, 5 and so on. It
                // passes 20 on the eleventh call (21), when the introduction event is raised.
                m_RaiseAfterDelay++;
                if (m_RaiseAfterDelay > 20)
                {
                    RaiseIntroductionEvent();
                    return;
                }
                m_RaiseAfterDelay++;

            
            }
        }
    }
}
