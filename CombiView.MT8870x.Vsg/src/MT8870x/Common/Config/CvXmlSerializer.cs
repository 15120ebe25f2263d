/*
 * Saves this object's public fields and properties to an XML file with XmlSerializer, and reads an
 * object of a chosen type back from such a file. SaveFile serializes the runtime type, and
 * ReadFile parses through an XmlReader that ignores DTDs and has no resolver.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvXmlSerializer
    {
        public const string Filename = @"";

        /// <summary>
        /// XmlSerializer writes these public fields as XML elements, so renaming one changes the
        /// file layout that older files must match.
        /// </summary>
        public UI.PortSelector00 InputPort00;

        public UI.PortSelector00 OutputPort00;

        public UI.PortSelector InputPort;
        public string OutputPort;

        public void SaveFile(string filename)
        {
            // FileMode.Create truncates an existing file, so an earlier copy is replaced rather
            // than appended to.
            using (FileStream stream = new FileStream(filename, System.IO.FileMode.Create))
            {
                //ファイルに保存
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                // Using GetType rather than a fixed type writes a derived class's members too, so
                // the file must be read back with that same type as T.
                serializer.Serialize(stream, this);
            }
        }

        public static T ReadFile<T>(string filename)
        {
            using (FileStream stream = new FileStream(filename, System.IO.FileMode.Open,System.IO.FileAccess.Read))
            {
                //ファイルから読み込み
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
        }
    }
}
