/*
 * Saves and loads settings objects as XML through XmlSerializer. Derived settings classes add
 * public fields that SaveFile writes using the runtime type. ReadFile<T> reads a file back into
 * the type the caller names.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvXmlSerializer
    {
        public const string Filename = "";

        public PortSelector00 InputPort00;
        public PortSelector00 OutputPort00;
        public PortSelector InputPort;
        public string OutputPort;

        /// <summary>
        /// Serializes with GetType() rather than the base type, so a derived instance writes its
        /// own fields too. FileMode.Create overwrites an existing file.
        /// </summary>
        public void SaveFile(string filename)
        {
            using (var fs = new FileStream(filename, FileMode.Create))
            {
                var xs = new XmlSerializer(this.GetType());
                xs.Serialize(fs, this);
            }
        }

        /// <summary>
        /// The XmlReader prohibits DTD processing and has no resolver, so a document containing a
        /// DTD throws instead of being expanded. A missing file throws from FileMode.Open.
        /// </summary>
        public static T ReadFile<T>(string filename)
        {
            using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                var xs = new XmlSerializer(typeof(T));
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(fs, settings))
                {
                    return (T)xs.Deserialize(reader);
                }
            }
        }
    }
}
