/*
 * Saves a settings object to an XML file and reads one back, with the serializer built from the
 * runtime type on save and from the requested type on load. CellularSettings adds signal-generator
 * fields and copies them between the settings object and a SegmentVsg or SegmentVsgAWGN segment.
 * ReadVsgSettings takes values from a segment before saving, and FillVsgSettings pushes loaded
 * values back into one. Combo selections are stored as display text and restored by matching that
 * text.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.Util;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvXmlSerializer
    {
        public const string Filename = "";

        public PortSelector00 InputPort00;
        public PortSelector00 OutputPort00;
        public PortSelector InputPort;
        public string OutputPort;

        public void SaveFile(string filename)
        {
            // FileMode.Create truncates an existing file, so a shorter document never leaves old
            // bytes at the end.
            using (var stream = new FileStream(filename, FileMode.Create))
            {
                // GetType() gives the runtime type, so a CellularSettings instance is written with
                // its own fields as well as the inherited port fields; reading it back needs
                // ReadFile called with that same type.
                var xmls = new XmlSerializer(GetType());
                xmls.Serialize(stream, this);
            }
        }

        public static T ReadFile<T>(string filename)
        {
            using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                var xmls = new XmlSerializer(typeof(T));
                // With DTD processing prohibited the reader throws on any document that carries a
                // DTD instead of expanding it, and a null resolver means no external resource is
                // fetched while parsing.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(stream, settings))
                {
                    return (T)xmls.Deserialize(reader);
                }
            }
        }
    }

    public class CellularSettings : CvXmlSerializer
    {
        public double Vsg_Level;
        public double Vsg_Frequency;
        public OnOffSelector Vsg_Output;
        public OnOffSelector Vsg_Modulation;
        public OnOffSelector Vsg_Awgn;
        public Int32 Vsg_AwgnLevel;
        public string Vsg_SelectWaveformToLoad;
        public string Vsg_SelectWaveform;
        public string Vsg_SelectPatternFromWaveform;

        
        /// <summary>
        /// Neither ReadVsgSettings overload nor either FillVsgSettings overload touches these three
        /// fields, so they hold whatever was deserialized or set elsewhere.
        /// </summary>
        public string Vsg_NbIotSelectWaveformToLoad;
        public string Vsg_NbIotSelectWaveform;
        public string Vsg_NbIotSelectPatternFromWaveform;

        /// <summary>
        /// Copies level, frequency, output, modulation and the three selected names; Vsg_Awgn and
        /// Vsg_AwgnLevel keep their previous values, which are saved with the rest.
        /// </summary>
        protected void ReadVsgSettings(SegmentVsg src)
        {
            this.Vsg_Level = src.Level;
            this.Vsg_Frequency = src.Frequency;
            this.Vsg_Output = src.OutPut;
            this.Vsg_Modulation = src.Modulation;
            this.Vsg_SelectWaveformToLoad = src.WaveformList.SelectedName();
            this.Vsg_SelectWaveform = src.FileSelector.SelectedName();
            this.Vsg_SelectPatternFromWaveform = src.PatternSelector.SelectedName();
        }

        /// <summary>
        /// Plain values are assigned directly, while the three selectors are driven by display
        /// text, so a saved name only takes effect if an item with that text exists in the
        /// segment's list.
        /// </summary>
        public void FillVsgSettings(SegmentVsg dst)
        {
            dst.Level = this.Vsg_Level;
            dst.Frequency = this.Vsg_Frequency;
            dst.OutPut = this.Vsg_Output;
            dst.Modulation = this.Vsg_Modulation;
            dst.WaveformList.SelectItemByDisplayText(this.Vsg_SelectWaveformToLoad);
            dst.FileSelector.SelectItemByDisplayText(this.Vsg_SelectWaveform);
            dst.PatternSelector.SelectItemByDisplayText(this.Vsg_SelectPatternFromWaveform);
        }

        /// <summary>
        /// Same as the SegmentVsg overload, plus the AWGN on/off state and AWGN level.
        /// </summary>
        protected void ReadVsgSettings(SegmentVsgAWGN src)
        {
            this.Vsg_Level = src.Level;
            this.Vsg_Frequency = src.Frequency;
            this.Vsg_Output = src.OutPut;
            this.Vsg_Modulation = src.Modulation;
            this.Vsg_Awgn = src.Awgn;
            this.Vsg_AwgnLevel = src.AwgnLevel;
            this.Vsg_SelectWaveformToLoad = src.WaveformList.SelectedName();
            this.Vsg_SelectWaveform = src.FileSelector.SelectedName();
            this.Vsg_SelectPatternFromWaveform = src.PatternSelector.SelectedName();
        }

        public void FillVsgSettings(SegmentVsgAWGN dst)
        {
            dst.Level = this.Vsg_Level;
            dst.Frequency = this.Vsg_Frequency;
            dst.OutPut = this.Vsg_Output;
            dst.Modulation = this.Vsg_Modulation;
            dst.Awgn = this.Vsg_Awgn;
            dst.AwgnLevel = this.Vsg_AwgnLevel;
            dst.WaveformList.SelectItemByDisplayText(this.Vsg_SelectWaveformToLoad);
            dst.FileSelector.SelectItemByDisplayText(this.Vsg_SelectWaveform);
            dst.PatternSelector.SelectItemByDisplayText(this.Vsg_SelectPatternFromWaveform);
        }
    }
}
