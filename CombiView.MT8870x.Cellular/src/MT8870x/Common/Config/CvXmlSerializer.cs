/*
 * Saves settings objects to XML files with XmlSerializer and holds the signal-generator (VSG)
 * fields that cellular settings types share. SaveFile writes the public fields of the object's
 * runtime type, so a derived class's data is written without extra code. ReadFile<T> builds a new
 * instance of T from such a file. CellularSettings adds paired methods that copy VSG values from a
 * panel segment into its fields and back again. A caller can read a segment and save, then later
 * load and fill the segment.
 */
using System.IO;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvXmlSerializer
    {
        /// <summary>
        /// Constants are not virtual. A derived class that declares its own Filename hides this
        /// one, and the value used depends on the type named where it is read.
        /// </summary>
        public const string Filename = "";  //<--- need to be overridden http://stackoverflow.com/questions/145038/is-it-possible-to-override-a-constant-in-a-derived-class-in-c-sharp

        /// <summary>
        /// XmlSerializer writes these public fields into every derived settings file as elements
        /// named after the fields, so renaming one changes the file format.
        /// </summary>
        public PortSelector00 InputPort00;
        public PortSelector00 OutputPort00;
        public PortSelector InputPort;
        public string OutputPort;

        /// <summary>
        /// Write the member variables to the file
        /// </summary>
        /// <param name="filename"></param>
        public void SaveFile(string filename)
        {
            // FileMode.Create truncates an existing file before writing, so an exception during
            // serialization leaves that file incomplete.
            using (FileStream stream = new FileStream(filename, FileMode.Create))
            {
                // Because the runtime type is used instead of CvXmlSerializer, the fields of the
                // derived class being saved are included, and that class's name becomes the root
                // element.
                XmlSerializer _xmlSerial = new XmlSerializer(this.GetType());
                _xmlSerial.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Read the file and store to class members uesing serializer
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static T ReadFile<T>(string filename)
        {
            // ReadFile is static and returns a new T, and the caller copies its values onward.
            // FileMode.Open throws if the file does not exist.
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer _xmlSerial = new XmlSerializer(typeof(T));
                // A document that contains a DTD makes the reader throw instead of processing it,
                // and with no resolver no external resources are fetched.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(stream, readerSettings))
                {
                    // Elements missing from the file leave the matching fields at their defaults,
                    // and unknown elements are skipped, so files that lack a newer field still
                    // load.
                    return (T)_xmlSerial.Deserialize(reader);
                }
            }
        }
    }

    /// <summary>
    /// The Vsg_ fields mirror one signal-generator segment, and each list selection is stored as
    /// the selected item's name, not as an index.
    /// </summary>
    public class CellularSettings : CvXmlSerializer
    {
        public double Vsg_Level;
        public double Vsg_Frequency;
        public OnOffSelector Vsg_Output;
        public OnOffSelector Vsg_Modulation;
        public OnOffSelector Vsg_Awgn;
        public int Vsg_AwgnLevel;
        public string Vsg_SelectWaveformToLoad;
        public string Vsg_SelectWaveform;
        public string Vsg_SelectPatternFromWaveform;
        public string Vsg_NbIotSelectWaveformToLoad;
        public string Vsg_NbIotSelectWaveform;
        public string Vsg_NbIotSelectPatternFromWaveform;

        protected void ReadVsgSettings(SegmentVsg src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            Vsg_SelectWaveformToLoad = src.WaveformList.SelectedName();
            Vsg_SelectWaveform = src.FileSelector.SelectedName();
            Vsg_SelectPatternFromWaveform = src.PatternSelector.SelectedName();
        }

        public void FillVsgSettings(SegmentVsg dst)
        {
            dst.Level = Vsg_Level;
            dst.Frequency = Vsg_Frequency;
            dst.OutPut = Vsg_Output;
            dst.Modulation = Vsg_Modulation;
            // Lists are restored by matching the stored name against display text, so the text
            // that SelectedName saved must still appear in the list.
            dst.WaveformList.SelectItemByDisplayText(Vsg_SelectWaveformToLoad);
            dst.FileSelector.SelectItemByDisplayText(Vsg_SelectWaveform);
            dst.PatternSelector.SelectItemByDisplayText(Vsg_SelectPatternFromWaveform);
        }

        /// <summary>
        /// This overload also copies the noise switch and level. The SegmentVsg overload leaves
        /// Vsg_Awgn and Vsg_AwgnLevel as they were.
        /// </summary>
        protected void ReadVsgSettings(SegmentVsgAWGN src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            Vsg_Awgn = src.Awgn;
            Vsg_AwgnLevel = src.AwgnLevel;
            Vsg_SelectWaveformToLoad = src.WaveformList.SelectedName();
            Vsg_SelectWaveform = src.FileSelector.SelectedName();
            Vsg_SelectPatternFromWaveform = src.PatternSelector.SelectedName();
        }

        public void FillVsgSettings(SegmentVsgAWGN dst)
        {
            dst.Level = Vsg_Level;
            dst.Frequency = Vsg_Frequency;
            dst.OutPut = Vsg_Output;
            dst.Modulation = Vsg_Modulation;
            dst.Awgn = Vsg_Awgn;
            dst.AwgnLevel = Vsg_AwgnLevel;
            dst.WaveformList.SelectItemByDisplayText(Vsg_SelectWaveformToLoad);
            dst.FileSelector.SelectItemByDisplayText(Vsg_SelectWaveform);
            dst.PatternSelector.SelectItemByDisplayText(Vsg_SelectPatternFromWaveform);
        }
    }
}
