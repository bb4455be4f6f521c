/*
 * Base of every page the game shows one at a time. Initialize keeps what the game hands over and
 * derives the scale from the 600 by 976 layout, Update takes one gesture a frame, and Draw runs
 * inside the sprite batch the game has already begun. A page asks for another page only through
 * its Raise methods. The game sets Gap, then calls Initialize, then subscribes, so an event raised
 * during Initialize reaches no handler.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace CarRace
{
    /// <summary>
    /// Base of every page: holds what the game hands a page, the scaling from the 600 by 976
    /// layout to the screen, and the events by which a page asks the game for another page.
    /// </summary>
    internal abstract class Level
    {
        protected ContentManager m_content;
        protected SpriteBatch m_spriteBatch;
        protected GraphicsDeviceManager m_graphicsDeviceManager;
        protected float m_screenWidth;
        protected float m_screenHeight;
        protected float m_scalingWidth;
        protected float m_scalingHeight;
        protected int m_levelNum;

        /// <summary>
        /// Horizontal shift of the page on the screen, set by the game before Initialize.
        /// </summary>
        public int Gap { get; set; }

        protected Texture2D m_homePage;
        protected Texture2D m_whiteCircle;
        protected Texture2D m_soundOnText;
        protected Texture2D m_soundOffText;
        protected Texture2D m_introductionScreen;
        protected Texture2D m_failureScreen;

        protected Rectangle m_soundOnRect;
        protected Rectangle m_soundOffRect;
        protected Rectangle m_playRect;
        protected Rectangle m_retryRect;
        protected Rectangle m_whiteRect;

        protected bool m_sound;
        protected bool m_showFly;
        protected bool m_showCarObsPOs;
        protected bool m_whiteraise;
        protected bool m_startAfterWhiteRaise;
        protected int m_delay;
        protected int m_RaiseAfterDelay;

        public event Action GameplayEvent;
        public event Action IntroductionEvent;
        public event Action<bool> SoundEnableEvent;
        public event Action FailureEvent;

        public virtual void Initialize(ContentManager content, SpriteBatch spritebatch, GraphicsDeviceManager graphicsdevicemanager, float width, float height, int levelnum)
        {
            m_content = content;
            m_spriteBatch = spritebatch;
            m_graphicsDeviceManager = graphicsdevicemanager;
            m_screenWidth = width;
            m_screenHeight = height;
            m_levelNum = levelnum;
            // On a 1200 by 976 viewport the game passes width 600, so both scales are 1 and Gap is
            // 300.
            m_scalingWidth = width / 600;
            m_scalingHeight = height / 976;
        }

        /// <summary>
        /// Called once a frame with a tap, a left click turned into a tap, or a default sample when
        /// neither came.
        /// </summary>
        public abstract void Update(GestureSample gesture, GameTime gametime);

        /// <summary>
        /// Needs no Begin or End, as the game opens the sprite batch around it.
        /// </summary>
        public virtual void Draw(GameTime gametime)
        {
        }

        protected void RaiseGameplayEvent()
        {
            // With no subscriber the call does nothing.
            GameplayEvent?.Invoke();
        }

        protected void RaiseIntroductionEvent()
        {
            IntroductionEvent?.Invoke();
        }

        protected void RaiseSoundEnableEvent(bool sound)
        {
            SoundEnableEvent?.Invoke(sound);
        }

        protected void RaiseFailureEvent()
        {
            FailureEvent?.Invoke();
        }
    }
}
