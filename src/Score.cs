using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CarRace
{
    public class Score:IScoring
    {
        //Private Variables
        private Dictionary<int, int> m_levelDictionary = new Dictionary<int, int>();
        private float m_width;
        private float m_height;
        private float m_scalingWidth;
        private float m_scalingHeight;
        private  ContentManager m_content;
        public int Gap {get;set;}


        public Microsoft.Xna.Framework.Media.Song m_scoreEffect; //Score Sound
        public bool m_enableScoreIncrement { get; set; } //To Know when increment
        public bool m_enableSounds { get; set; } //Sound for score increment
        public SpriteFont m_font; //font
        public int BestPoints { get; set; } //best points to draw

        //Properties
        public int Points { get; set; }
        public bool EnableSound { get; set; }
        public Dictionary<int, int> ScoreDictionary
        {                      
            get {return m_levelDictionary;}
            set {m_levelDictionary = value;}

        }

       
        /// <summary>
        /// To calculate the score
        /// </summary>
        /// <param name="score">Score</param>
        /// <param name="level">Level</param>
        public void CalculateScore(int score, int level)
        {
            AddScore(score, level);
                
        }

        /// <summary>
        /// To Update Score
        /// </summary>
        public void UpdateScore()
        {
            // Only Points is cleared; the level entries stay, so the next AddScore restores the
            // full sum.
            Points = 0;
        }

       
        /// <summary>
        /// Points is recomputed from every stored level after each call, so an empty dictionary
        /// gives 0.
        /// </summary>
        public void AddScore(int score, int level)
        {
            // An existing level is updated by removing and re-adding it; a score of -1 leaves it
            // removed, dropping that level from the total.
            if (m_levelDictionary.ContainsKey(level))
            {
                int getScore = 0;
                m_levelDictionary.TryGetValue(level, out getScore);
                m_levelDictionary.Remove(level);
                if (score != -1)
                {
                    getScore = getScore + score;
                    
                    m_levelDictionary.Add(level, getScore);
                }

            }
            else
            {

               
                // For a level not yet stored, -1 and -11 add nothing, so no entry is created.
                if (score != -1 && score !=-11)
                {
                    m_levelDictionary.Add(level, score);
                }
            }
            //Sum the all points
            Points = m_levelDictionary.Sum(a => a.Value);
        
        }

        /// <summary>
        /// To Initialize score 
        /// </summary>
        /// <param name="graphicsdevicemanager">Graphics Device Manager</param>
        /// <param name="content">Content manager that loads the SpriteFont</param>
        /// <param name="width">Width </param>
        /// <param name="height">Height</param>
        public void Initialize(GraphicsDeviceManager graphicsdevicemanager, ContentManager content, float width, float height)
        {
            //Local
            m_width = width;
            m_height = height;
            m_content = content;


            // A width of zero or less matches no branch and loads no font.
            if(m_width>0 && m_width<=600)
            {
                m_font = m_content.Load<SpriteFont>("small");
            }
            else if (m_width > 600 && m_width <= 2560)
            {
                m_font = m_content.Load<SpriteFont>("big");
            }
            else if (m_width > 2560)
            {
                m_font = m_content.Load<SpriteFont>("verybig");
            }
            //Scale The Object to fit into all resolution
            m_scalingWidth = m_width / 600;
            // Positions target a 600 by 976 layout: on 1200 by 1952 both factors are 2, drawing
            // BestScore at (440 + Gap, 660).
            m_scalingHeight = m_height / 976;
        }

        /// <summary>
        /// To Draw the sprite font
        /// </summary>
        /// <param name="sprite">Sprite Batch</param>
        public void Draw(SpriteBatch sprite)
        {
             
            // BestPoints only rises here, keeping the highest Points seen so the best score never
            // shows below the current one.
            if (BestPoints <= Points)
            {
                BestPoints = Points;
            }
            
            sprite.DrawString(m_font, "BestScore:" + BestPoints.ToString(), new Vector2(220* m_scalingWidth +Gap, 330* m_scalingHeight), Color.Turquoise);
            sprite.DrawString(m_font, "YourScore:" + Points.ToString(), new Vector2(220* m_scalingWidth +Gap, 360* m_scalingHeight), Color.Turquoise);
                
        }
        

    }
}
