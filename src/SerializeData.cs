/*
 * Saves and loads one GameData score to CarRace.xml in the user's application data folder using
 * SharpSerializer, and both methods swallow every exception.
 */
using Polenter.Serialization;
using System;
using System.IO;
using System.Xml.Serialization;

namespace CarRace
{
    [Serializable]
    public class GameData
    {
        
        [XmlAttribute("ScoreData")]
        public int ScoreData { get; set; }
}

    class SerializeData
    {

        public void Save(GameData data)
        {
            try
            {
                Environment.SpecialFolder folder = Environment.SpecialFolder.ApplicationData;
                // LoadData builds this same path, so the two must stay in step or saved scores
                // will not be found.
                string path = Path.Combine(Environment.GetFolderPath(folder), "CarRace.xml");
                SharpSerializer serializer = new SharpSerializer();
                serializer.Serialize(data, path);
            }catch(Exception)
            {

            }
        }
       
        public GameData LoadData()
        {
            try
            {
                Environment.SpecialFolder folder = Environment.SpecialFolder.ApplicationData;
                string path = Path.Combine(Environment.GetFolderPath(folder), "CarRace.xml");
                SharpSerializer serializer = new SharpSerializer();
                return (GameData)serializer.Deserialize(path);
            }
            catch(Exception)
            {
                // A missing or unreadable file gives a fresh GameData, so ScoreData reads as 0
                // instead of the caller getting null.
                return new GameData();
            }
        }
    }
}
