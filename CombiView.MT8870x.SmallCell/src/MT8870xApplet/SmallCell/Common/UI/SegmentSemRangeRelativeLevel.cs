/*
 * Two segment classes hold emission-mask limits for five ranges, A to E: one holds relative start
 * and stop levels in dB, the other holds an additional level in dBm. Each property setter stores a
 * value only when it differs from the current one, then raises a change notification through the
 * base segment. Each class's LoadInstrumentInfo fills its properties from a flat instrument reply
 * with seven fields per range, parsed with the invariant culture so a dot is the decimal separator
 * on any machine locale. The public State flags are paired with the properties: InitPropertyState
 * sets them all to true, callers may clear some, and SetPropertyStateColor passes each flag with
 * its property to the base colouring method.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Collections.Generic;
using System.Globalization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    using UI = Rendalor.SELNOVAN.CombiView.UI;

    /// <summary>
    /// Relative start and stop limits in dB for five emission-mask ranges, A to E.
    /// </summary>
    public class SegmentSemRangeRelativeLevel : BaseSegment
    {
        /// <summary>
        /// A false flag marks that range limit as failed when fields are coloured.
        /// </summary>
        public bool StartRangeAState = true;
        /// <summary>
        /// The other nine flags work the same way, one per start or stop property below. They start
        /// true, which matches what InitPropertyState restores.
        /// </summary>
        public bool StartRangeBState = true;
        public bool StartRangeCState = true;
        public bool StartRangeDState = true;
        public bool StartRangeEState = true;
        public bool StopRangeAState = true;
        public bool StopRangeBState = true;
        public bool StopRangeCState = true;
        public bool StopRangeDState = true;
        public bool StopRangeEState = true;

        /// <summary>
        /// Backing field for the range A start limit. It stays 0.0 until the property is set or
        /// LoadInstrumentInfo writes it.
        /// </summary>
        private double _startRangeA;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Start (RangeA) [dB]")]
        public double StartRangeA
        {
            get { return _startRangeA; }
            set
            {
                // The exact comparison means that assigning the current value raises no
                // notification. Because NaN never equals itself, assigning NaN always raises one.
                if (_startRangeA != value)
                {
                    _startRangeA = value;
                    // The property is passed to the base method as an expression rather than as a
                    // string, so a rename through refactoring keeps the two in step.
                    base.OnPropertyChanged(() => StartRangeA);
                }
            }
        }

        /// <summary>
        /// Ranges B to E repeat the range A pattern: a private field, display attributes and a
        /// setter that notifies only on change.
        /// </summary>
        private double _startRangeB;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Start (RangeB) [dB]")]
        public double StartRangeB
        {
            get { return _startRangeB; }
            set
            {
                if (_startRangeB != value)
                {
                    _startRangeB = value;
                    base.OnPropertyChanged(() => StartRangeB);
                }
            }
        }

        private double _startRangeC;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Start (RangeC) [dB]")]
        public double StartRangeC
        {
            get { return _startRangeC; }
            set
            {
                if (_startRangeC != value)
                {
                    _startRangeC = value;
                    base.OnPropertyChanged(() => StartRangeC);
                }
            }
        }

        private double _startRangeD;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Start (RangeD) [dB]")]
        public double StartRangeD
        {
            get { return _startRangeD; }
            set
            {
                if (_startRangeD != value)
                {
                    _startRangeD = value;
                    base.OnPropertyChanged(() => StartRangeD);
                }
            }
        }

        private double _startRangeE;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Start (RangeE) [dB]")]
        public double StartRangeE
        {
            get { return _startRangeE; }
            set
            {
                if (_startRangeE != value)
                {
                    _startRangeE = value;
                    base.OnPropertyChanged(() => StartRangeE);
                }
            }
        }

        /// <summary>
        /// The stop limits mirror the start limits, one per range. LoadInstrumentInfo fills each
        /// one from the field right after its range's start field.
        /// </summary>
        private double _stopRangeA;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Stop (RangeA) [dB]")]
        public double StopRangeA
        {
            get { return _stopRangeA; }
            set
            {
                if (_stopRangeA != value)
                {
                    _stopRangeA = value;
                    base.OnPropertyChanged(() => StopRangeA);
                }
            }
        }

        private double _stopRangeB;
        [UI.ReNaming(DisplayedText = "Stop (RangeB) [dB]")]
        [UI.NumericEntry(2, 0.01)]
        public double StopRangeB
        {
            get { return _stopRangeB; }
            set
            {
                if (_stopRangeB != value)
                {
                    _stopRangeB = value;
                    base.OnPropertyChanged(() => StopRangeB);
                }
            }
        }

        private double _stopRangeC;
        [UI.ReNaming(DisplayedText = "Stop (RangeC) [dB]")]
        [UI.NumericEntry(2, 0.01)]
        public double StopRangeC
        {
            get { return _stopRangeC; }
            set
            {
                if (_stopRangeC != value)
                {
                    _stopRangeC = value;
                    base.OnPropertyChanged(() => StopRangeC);
                }
            }
        }

        private double _stopRangeD;
        [UI.ReNaming(DisplayedText = "Stop (RangeD) [dB]")]
        [UI.NumericEntry(2, 0.01)]
        public double StopRangeD
        {
            get { return _stopRangeD; }
            set
            {
                if (_stopRangeD != value)
                {
                    _stopRangeD = value;
                    base.OnPropertyChanged(() => StopRangeD);
                }
            }
        }

        private double _stopRangeE;
        [UI.ReNaming(DisplayedText = "Stop (RangeE) [dB]")]
        [UI.NumericEntry(2, 0.01)]
        public double StopRangeE
        {
            get { return _stopRangeE; }
            set
            {
                if (_stopRangeE != value)
                {
                    _stopRangeE = value;
                    base.OnPropertyChanged(() => StopRangeE);
                }
            }
        }

        /// <summary>
        /// Lets LoadInstrumentInfo pick a property setter by range index.
        /// </summary>
        private delegate void delegateToProperty(double val);

        /// <summary>
        /// The name defaults to "Range Relative Level" and is passed unchanged to BaseSegment.
        /// </summary>
        public SegmentSemRangeRelativeLevel(string name = "Range Relative Level")
            : base(name)
        {

        }

        /// <summary>
        /// res is a flat reply with 7 fields per range: start at index 3 + 7*i and stop at 4 + 7*i.
        /// For range C (i = 2) that is indices 17 and 18. modes[i] says each range's mode.
        /// </summary>
        public void LoadInstrumentInfo(string[] res, string[] modes)
        {
            // Index 0 is range A and index 4 is range E, so the loop index picks the setter for
            // its range. Writing through the properties, rather than the backing fields, means
            // each loaded value raises a notification if it changed.
            var delegatesToStart = new List<delegateToProperty>();
            delegatesToStart.Add(val => this.StartRangeA = val);
            delegatesToStart.Add(val => this.StartRangeB = val);
            delegatesToStart.Add(val => this.StartRangeC = val);
            delegatesToStart.Add(val => this.StartRangeD = val);
            delegatesToStart.Add(val => this.StartRangeE = val);

            var delegatesToStop = new List<delegateToProperty>();
            delegatesToStop.Add(val => this.StopRangeA = val);
            delegatesToStop.Add(val => this.StopRangeB = val);
            delegatesToStop.Add(val => this.StopRangeC = val);
            delegatesToStop.Add(val => this.StopRangeD = val);
            delegatesToStop.Add(val => this.StopRangeE = val);

            // modes can have at most five entries, since there are only five setter delegates, and
            // res must have at least 5 + 7*i fields for each Relative range.
            for (int loopRange = 0; loopRange < modes.Length;loopRange++ )
            {
                // Ranges whose mode is not exactly "Relative" keep their current values.
                if (modes[loopRange].Equals("Relative"))
                {
                    // For range B (loopRange = 1), the start limit comes from res[3 + 7] =
                    // res[10]. Text that isn't numeric makes double.Parse throw a FormatException
                    // and ends the loop. Ranges already handled keep their new values, and later
                    // ones keep their old values.
                    delegatesToStart[loopRange](double.Parse(res[3 + 7 * (loopRange)], CultureInfo.InvariantCulture));
                    // The stop limit is read from the field right after the start field; for range
                    // B that is res[11].
                    delegatesToStop[loopRange](double.Parse(res[4 + 7 * (loopRange)], CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Each of the ten properties is passed with its own flag, in the same A to E order, start
        /// limits before stop limits. Flags must be set before this call for the colouring to
        /// reflect them.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() => this.StartRangeA, this.StartRangeAState);
            base.SetPropertyStateColor(() => this.StartRangeB, this.StartRangeBState);
            base.SetPropertyStateColor(() => this.StartRangeC, this.StartRangeCState);
            base.SetPropertyStateColor(() => this.StartRangeD, this.StartRangeDState);
            base.SetPropertyStateColor(() => this.StartRangeE, this.StartRangeEState);
            base.SetPropertyStateColor(() => this.StopRangeA, this.StopRangeAState);
            base.SetPropertyStateColor(() => this.StopRangeB, this.StopRangeBState);
            base.SetPropertyStateColor(() => this.StopRangeC, this.StopRangeCState);
            base.SetPropertyStateColor(() => this.StopRangeD, this.StopRangeDState);
            base.SetPropertyStateColor(() => this.StopRangeE, this.StopRangeEState);
        }

        /// <summary>
        /// Only the ten flags change here; the limit values are left as they are. No colouring
        /// happens until SetPropertyStateColor runs again.
        /// </summary>
        public override void InitPropertyState()
        {
            this.StartRangeAState = true;
            this.StartRangeBState = true;
            this.StartRangeCState = true;
            this.StartRangeDState = true;
            this.StartRangeEState = true;
            this.StopRangeAState = true;
            this.StopRangeBState = true;
            this.StopRangeCState = true;
            this.StopRangeDState = true;
            this.StopRangeEState = true;
        }

    }

    /// <summary>
    /// Additional limit level in dBm for each of the five ranges A to E.
    /// </summary>
    public class SegmentSemRangeAdditionalLevel : BaseSegment
    {
        /// <summary>
        /// These flags pair with LevelRangeA to LevelRangeE in the same way as the relative class's
        /// flags: a false flag is passed to the colouring method for that level. They start true.
        /// </summary>
        public bool LevelRangeAState = true;
        public bool LevelRangeBState = true;
        public bool LevelRangeCState = true;
        public bool LevelRangeDState = true;
        public bool LevelRangeEState = true;

        /// <summary>
        /// Backing field for the range A additional level. It stays 0.0 until it is set or loaded.
        /// </summary>
        private double _levelRangeA;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Level (RangeA) [dBm]")]
        public double LevelRangeA
        {
            get { return _levelRangeA; }
            set
            {
                // Same rule as the other setters: an equal value raises no notification, while NaN
                // always raises one.
                if (_levelRangeA != value)
                {
                    _levelRangeA = value;
                    base.OnPropertyChanged(() => this.LevelRangeA);
                }
            }
        }

        /// <summary>
        /// Ranges B to E follow the range A pattern exactly.
        /// </summary>
        private double _levelRangeB;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Level (RangeB) [dBm]")]
        public double LevelRangeB
        {
            get { return _levelRangeB; }
            set
            {
                if (_levelRangeB != value)
                {
                    _levelRangeB = value;
                    base.OnPropertyChanged(() => this.LevelRangeB);
                }
            }
        }

        private double _levelRangeC;
        [UI.NumericEntry(2, 0.01)]
        [UI.ReNaming(DisplayedText = "Level (RangeC) [dBm]")]
        public double LevelRangeC
        {
            get { return _levelRangeC; }
            set
            {
                if (_levelRangeC != value)
                {
                    _levelRangeC = value;
                    base.OnPropertyChanged(() => this.LevelRangeC);
                }
            }
        }

        private double _levelRangeD;
        [UI.ReNaming(DisplayedText = "Level (RangeD) [dBm]")]
        [UI.NumericEntry(2, 0.01)]
        public double LevelRangeD
        {
            get { return _levelRangeD; }
            set
            {
                if (_levelRangeD != value)
                {
                    _levelRangeD = value;
                    base.OnPropertyChanged(() => this.LevelRangeD);
                }
            }
        }

        private double _levelRangeE;
        [UI.ReNaming(DisplayedText = "Level (RangeE) [dBm]")]
        [UI.NumericEntry(2, 0.01)]
        public double LevelRangeE
        {
            get { return _levelRangeE; }
            set
            {
                if (_levelRangeE != value)
                {
                    _levelRangeE = value;
                    base.OnPropertyChanged(() => this.LevelRangeE);
                }
            }
        }

        /// <summary>
        /// The name defaults to "Range Additional Level" and is passed unchanged to BaseSegment.
        /// </summary>
        public SegmentSemRangeAdditionalLevel(string name = "Range Additional Level")
            : base(name)
        {

        }

        /// <summary>
        /// Uses the same 7-field-per-range layout, reading field 6 of each range: indices 6, 13,
        /// 20, 27 and 34. res needs at least 35 entries, and all five are read whatever the range
        /// modes.
        /// </summary>
        public void LoadInstrumentInfo(string[] res)
        {
            // Field 6 of range A; each later range adds the stride of 7. For range D, that is 6 +
            // 21 = 27.
            int offSet = 6;
            // The parses run in order from A to E. A non-numeric entry throws and stops the
            // method, leaving the earlier levels updated and the later ones unchanged. Since every
            // level goes through its setter, each changed level raises its own notification.
            this.LevelRangeA = double.Parse(res[offSet], CultureInfo.InvariantCulture);
            this.LevelRangeB = double.Parse(res[offSet + 7], CultureInfo.InvariantCulture);
            this.LevelRangeC = double.Parse(res[offSet + 14], CultureInfo.InvariantCulture);
            this.LevelRangeD = double.Parse(res[offSet + 21], CultureInfo.InvariantCulture);
            this.LevelRangeE = double.Parse(res[offSet + 28], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each level is passed with its own flag, in order from A to E, so clearing
        /// LevelRangeCState before this call affects only the flag passed with LevelRangeC.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() => this.LevelRangeA, this.LevelRangeAState);
            base.SetPropertyStateColor(() => this.LevelRangeB, this.LevelRangeBState);
            base.SetPropertyStateColor(() => this.LevelRangeC, this.LevelRangeCState);
            base.SetPropertyStateColor(() => this.LevelRangeD, this.LevelRangeDState);
            base.SetPropertyStateColor(() => this.LevelRangeE, this.LevelRangeEState);
        }

        /// <summary>
        /// Restores all five flags to true, their initial values, and leaves the level values
        /// untouched. Call SetPropertyStateColor afterwards for the reset to take effect in the
        /// colouring.
        /// </summary>
        public override void InitPropertyState()
        {
            this.LevelRangeAState = true;
            this.LevelRangeBState = true;
            this.LevelRangeCState = true;
            this.LevelRangeDState = true;
            this.LevelRangeEState = true;
        }

    }
}
