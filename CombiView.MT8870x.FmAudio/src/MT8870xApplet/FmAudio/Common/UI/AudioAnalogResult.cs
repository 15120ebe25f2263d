/*
 * Holds one tone's analog audio result (frequency, level and crosstalk) for a measurement result
 * table. Each value is a read-only property tagged with a header constant, and that same constant
 * keys its column format. Values change only through SetResults or ResetAll, and each assignment
 * raises a property change.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    /// <summary>
    /// Result row for one tone; the tone number is used only in the label.
    /// </summary>
    public class AudioAnalogResult : BaseMeasurementResult
    {
        /// <summary>
        /// "Frequency(Hz)" header
        /// </summary>
        private const string HeaderFrequencyHz = "Frequency(Hz)";

        /// <summary>
        /// "Level(mVrms)" header
        /// </summary>
        private const string HeaderLevelmv = "Level(mVrms)";

        /// <summary>
        /// "Cross Talk(dB)" header
        /// </summary>
        private const string HeaderCrrosTalkdB = "Cross Talk(dB)";


        #region data member -for measurement result

        /// <summary>
        /// Freqnecy(Hz)
        /// </summary>
        private double _Frequency;

        /// <summary>
        /// Level(mVrms)
        /// </summary>
        private double _Level;

        /// <summary>
        ///  Crross talk(dB
        /// </summary>
        private double _CrrosTalk;

        #endregion data member -for measurement result

        #region method

        /// <summary>
        /// set results
        /// </summary>
        /// <param name="frequency">frequency</param>
        /// <param name="level">level</param>
        /// <param name="crrosTalk">crrosTalk</param>
        public void SetResults(
            double frequency = double.NaN,
            double level = double.NaN,
            double crrosTalk = double.NaN)
        {
           // Omitted arguments default to NaN, so SetResults(1000) stores 1000 Hz and sets level
           // and crosstalk to NaN.
           Frequency = frequency;
           LevelHz = level;
           CrrosTalk = crrosTalk;
        }

        /// <summary>
        ///  Reset
        /// </summary>
        public void ResetAll()
        {
            // Same as calling SetResults with no arguments.
            Frequency = double.NaN;
            LevelHz = double.NaN;
            CrrosTalk = double.NaN;
        }

        #endregion method

        #region constructor, destructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="labelformat">label for this result</param>
        /// <param name="toneNumber">input tone number</param>
        public AudioAnalogResult(string labelformat, int toneNumber)
            : base(string.Format(labelformat, toneNumber))
        {
            // The header text keys both the column format here and the property attribute below,
            // so the two must match; {0:F2} shows 1000 as 1000.00. The base class receives the
            // label with the tone number filled in; for example, Tone {0} with 2 gives Tone 2.
            ColumnFormats.Add(HeaderFrequencyHz, "{0:F2}");
            ColumnFormats.Add(HeaderLevelmv, "{0:F2}");
             ColumnFormats.Add(HeaderCrrosTalkdB, "{0:F2}");
        }

        #endregion constructor, destructor

        #region proprety - measurement result

        /// <summary>
        /// Frequency
        /// </summary>
        [DisplayedMeasurementResultValue(HeaderFrequencyHz)]
        public double Frequency
        {
            get { return _Frequency; }
            // Setters are private and notify on every assignment, even when the value is
            // unchanged.
            private set
            {
                _Frequency = value;
                OnPropertyChanged(() => Frequency);
            }
        }

        /// <summary>
        /// Level(mVrms)
        /// </summary>
        [DisplayedMeasurementResultValue(HeaderLevelmv)]
        public double LevelHz
        {
            // Holds the value shown under the Level(mVrms) column.
            get { return _Level; }
            private set
            {
                _Level = value;
                OnPropertyChanged(() => LevelHz);
            }
        }

        /// <summary>
        /// Cross talk(dB)
        /// </summary>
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
        #endregion proprety - measurement result
    }
}
