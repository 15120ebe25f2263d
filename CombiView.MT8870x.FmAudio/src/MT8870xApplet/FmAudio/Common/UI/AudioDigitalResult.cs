/*
 * Defines one row of digital audio measurement results: frequency, level and cross talk. Each
 * value is shown under a fixed column header with its own number format. The row label is built by
 * formatting a caller-supplied pattern with a tone number. Values can only be changed through
 * SetResults or ResetAll, and each change raises a notification.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class AudioDigitalResult : BaseMeasurementResult
    {

        private const string HeaderFrequencyHz = "Frequency(Hz)";
        private const string HeaderLevelFS = "Level(FS)";
        private const string HeaderCrrosTalkdB = "Cross Talk(dB)";

        private double _Frequency;
        private double _Level;
        private double _CrrosTalk;

        /// <summary>
        /// Any argument left out becomes NaN. For example, SetResults(1000.0) sets Frequency to
        /// 1000 and clears the level and cross talk.
        /// </summary>
        public void SetResults(double frequency = double.NaN, double level = double.NaN, double crrosTalk = double.NaN)
        {
            this.Frequency = frequency;
            this.LevelHz = level;
            this.CrrosTalk = crrosTalk;
        }

        public void ResetAll()
        {
            this.Frequency = double.NaN;
            this.LevelHz = double.NaN;
            this.CrrosTalk = double.NaN;
        }

        /// <summary>
        /// The label is labelformat with the tone number substituted. For example, "Tone {0}" with
        /// 2 gives "Tone 2".
        /// </summary>
        public AudioDigitalResult(string labelformat, int toneNumber)
            : base(string.Format(labelformat, toneNumber))
        {
            // These keys must match the header constants used in the
            // DisplayedMeasurementResultValue attributes below.
            ColumnFormats.Add(HeaderFrequencyHz, "{0:F2}");
            // The level is shown with five decimals, so 0.123456 is displayed as 0.12346.
            ColumnFormats.Add(HeaderLevelFS, "{0:F5}");
            ColumnFormats.Add(HeaderCrrosTalkdB, "{0:F2}");
        }


        [DisplayedMeasurementResultValue(HeaderFrequencyHz)]
        public double Frequency
        {
            get { return _Frequency; }
            private set
            {
                _Frequency = value;
                OnPropertyChanged(() => Frequency);
            }
        }

        [DisplayedMeasurementResultValue(HeaderLevelFS)]
        public double LevelHz
        {
            get { return _Level; }
            private set
            {
                _Level = value;
                OnPropertyChanged(() => LevelHz);
            }
        }
        [DisplayedMeasurementResultValue(HeaderCrrosTalkdB)]
        public double CrrosTalk
        {
            get { return _CrrosTalk; }
            private set
            {
                _CrrosTalk = value;
                OnPropertyChanged(() => CrrosTalk);
            }
        }

    }
}
