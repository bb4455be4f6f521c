// Stand-in for the SharpSerializer library, which NuGet does not serve: only the two calls that
// SerializeData makes. The object is written to the file as XML by the framework's XmlSerializer,
// inside a root element that names its type, so that it can be read back as the same type.
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Polenter.Serialization
{
    public class SharpSerializer
    {
        public void Serialize(object data, string filename)
        {
            using (XmlWriter writer = XmlWriter.Create(filename, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("SharpSerializer");
                writer.WriteAttributeString("type", data.GetType().AssemblyQualifiedName);
                new XmlSerializer(data.GetType()).Serialize(writer, data);
                writer.WriteEndElement();
            }
        }

        public object Deserialize(string filename)
        {
            using (XmlReader reader = XmlReader.Create(filename))
            {
                reader.MoveToContent();
                Type type = Type.GetType(reader.GetAttribute("type"), true);
                reader.ReadStartElement("SharpSerializer");
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
