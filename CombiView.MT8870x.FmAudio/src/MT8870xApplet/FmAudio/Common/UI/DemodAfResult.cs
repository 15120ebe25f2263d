/*
 * One measurement result row for a demodulated AF tone, with frequency, level and cross-talk
 * values. The header constants key both the column-format table filled in the constructor and the
 * attributes on the three properties. Values change only through SetResults or ResetAll, and NaN
 * marks a missing result.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI {
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.UI;

    public class DemodAfResult : BaseMeasurementResult {

        private const string HeaderFrequencyHz = "Frequency(Hz)";
        private const string HeaderLevelHz = "Level(Hz)";
        private const string HeaderCrrosTalkdB = "Cross Talk(dB)";

        /// <summary>
        /// Start at 0.0, so a new row shows zeros rather than NaN until SetResults or ResetAll is
        /// called.
        /// </summary>
        private double _Frequency = 0.0;
        private double _Level = 0.0;
        private double _CrrosTalkdB = 0.0;

        /// <summary>
        /// Omitted arguments become NaN, e.g. SetResults(1000.0) sets frequency 1000 and clears
        /// level and cross talk. Each assignment raises its own property change.
        /// </summary>
        public void SetResults(double frequency = double.NaN, double level = double.NaN, double crrosTalk = double.NaN) {
            this.FrequencyHz = frequency;
            this.LevelHz = level;
            this.CrrosTalkdB = crrosTalk;
        }

        public void ResetAll() {
            this.FrequencyHz = double.NaN;
            this.LevelHz = double.NaN;
            this.CrrosTalkdB = double.NaN;
        }

        /// <summary>
        /// The row label is labelformat filled with the tone number, e.g. "Tone {0}" with 2 gives
        /// "Tone 2". Every column is formatted with two decimals.
        /// </summary>
        public DemodAfResult(string labelformat, int toneNumber)
            : base(string.Format(labelformat, toneNumber)) {
            this.ColumnFormats.Add(HeaderFrequencyHz, "{0:F2}");
            this.ColumnFormats.Add(HeaderLevelHz, "{0:F2}");
            this.ColumnFormats.Add(HeaderCrrosTalkdB, "{0:F2}");
        }

        [DisplayedMeasurementResultValueAttribute(HeaderFrequencyHz)]
        public double FrequencyHz {
            get { return _Frequency; }
            private set {
                _Frequency = value;
                OnPropertyChanged<double>(() => FrequencyHz);
            }
        }
        [DisplayedMeasurementResultValueAttribute(HeaderLevelHz)]
        public double LevelHz {
            get { return _Level; }
            private set {
                _Level = value;
                OnPropertyChanged<double>(() => LevelHz);
            }
        }
        [DisplayedMeasurementResultValueAttribute(HeaderCrrosTalkdB)]
        public double CrrosTalkdB {
            get { return _CrrosTalkdB; }
            private set {
                _CrrosTalkdB = value;
                OnPropertyChanged<double>(() => CrrosTalkdB);
            }
        }
    }
}
