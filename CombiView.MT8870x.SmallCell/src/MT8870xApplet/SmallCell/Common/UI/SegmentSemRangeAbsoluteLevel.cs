/*
 * Holds start and stop absolute levels in dBm for five ranges, A through E. Each property raises a
 * change notification only when its value really changes. LoadInstrumentInfo fills them from a
 * split instrument reply, but only for ranges whose mode is "Absolute", picking the setter by
 * range position from two delegate lists. A parallel set of per-field state flags, true at
 * construction and set back to true by InitPropertyState, is passed with each property to the base
 * class's SetPropertyStateColor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    public class SegmentSemRangeAbsoluteLevel : BaseSegment
    {
        private double _startRangeA;
        /// <summary>
        /// DisplayedText gives the on-screen label, including the dBm unit.
        /// </summary>
        [NumericEntry(2, 0.01, false)]
        [ReNaming(DisplayedText = "Start (RangeA) [dBm]")]
        public double StartRangeA
        {
            get { return _startRangeA; }
            set
            {
                // Assigning an equal value does nothing, so loading the same reply twice raises no
                // change events.
                if (_startRangeA != value)
                {
                    _startRangeA = value;
                    // The property is passed as an expression rather than a name string, so the
                    // notification follows the property if it is renamed.
                    OnPropertyChanged(() => StartRangeA);
                }
            }
        }

        private double _startRangeB;
        [ReNaming(DisplayedText = "Start (RangeB) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StartRangeB
        {
            get { return _startRangeB; }
            set
            {
                if (_startRangeB != value)
                {
                    _startRangeB = value;
                    OnPropertyChanged(() => StartRangeB);
                }
            }
        }

        private double _startRangeC;
        [ReNaming(DisplayedText = "Start (RangeC) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StartRangeC
        {
            get { return _startRangeC; }
            set
            {
                if (_startRangeC != value)
                {
                    _startRangeC = value;
                    OnPropertyChanged(() => StartRangeC);
                }
            }
        }

        private double _startRangeD;
        [ReNaming(DisplayedText = "Start (RangeD) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StartRangeD
        {
            get { return _startRangeD; }
            set
            {
                if (_startRangeD != value)
                {
                    _startRangeD = value;
                    OnPropertyChanged(() => StartRangeD);
                }
            }
        }

        private double _startRangeE;
        [NumericEntry(2, 0.01, false)]
        [ReNaming(DisplayedText = "Start (RangeE) [dBm]")]
        public double StartRangeE
        {
            get { return _startRangeE; }
            set
            {
                if (_startRangeE != value)
                {
                    _startRangeE = value;
                    OnPropertyChanged(() => StartRangeE);
                }
            }
        }

        private double _stopRangeA;
        [ReNaming(DisplayedText = "Stop (RangeA) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StopRangeA
        {
            get { return _stopRangeA; }
            set
            {
                if (_stopRangeA != value)
                {
                    _stopRangeA = value;
                    OnPropertyChanged(() => StopRangeA);
                }
            }
        }

        private double _stopRangeB;
        [ReNaming(DisplayedText = "Stop (RangeB) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StopRangeB
        {
            get { return _stopRangeB; }
            set
            {
                if (_stopRangeB != value)
                {
                    _stopRangeB = value;
                    OnPropertyChanged(() => StopRangeB);
                }
            }
        }

        private double _stopRangeC;
        [ReNaming(DisplayedText = "Stop (RangeC) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StopRangeC
        {
            get { return _stopRangeC; }
            set
            {
                if (_stopRangeC != value)
                {
                    _stopRangeC = value;
                    OnPropertyChanged(() => StopRangeC);
                }
            }
        }

        private double _stopRangeD;
        [ReNaming(DisplayedText = "Stop (RangeD) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StopRangeD
        {
            get { return _stopRangeD; }
            set
            {
                if (_stopRangeD != value)
                {
                    _stopRangeD = value;
                    OnPropertyChanged(() => StopRangeD);
                }
            }
        }

        private double _stopRangeE;
        [ReNaming(DisplayedText = "Stop (RangeE) [dBm]")]
        [NumericEntry(2, 0.01, false)]
        public double StopRangeE
        {
            get { return _stopRangeE; }
            set
            {
                if (_stopRangeE != value)
                {
                    _stopRangeE = value;
                    OnPropertyChanged(() => StopRangeE);
                }
            }
        }

        /// <summary>
        /// Per-field flags read by SetPropertyStateColor; they start true, InitPropertyState puts
        /// them back to true, and nothing in this class sets them false.
        /// </summary>
        public bool StartRangeAState = true;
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
        /// The base segment gets "Range Absolute Level" as its name when the caller gives none.
        /// </summary>
        public SegmentSemRangeAbsoluteLevel(string name = "Range Absolute Level")
            : base(name)
        {
        }

        /// <summary>
        /// Setter signature that lets LoadInstrumentInfo choose a range's property by its index.
        /// </summary>
        private delegate void delegateToProperty(double val);


        /// <summary>
        /// res is the split reply and modes holds one mode string per range in order A to E; an
        /// "Absolute" entry must not sit past index 4, since each list has only five setters.
        /// </summary>
        public void LoadInstrumentInfo(string[] res, string[] modes)
        {
            // Index i in each list is range i, so 0 is A and 4 is E, matching the order of modes.
            var propertyUpdaters = new List<delegateToProperty>();
            // Each lambda goes through the public setter, so loading raises the same change
            // notifications as an edit in the UI.
            propertyUpdaters.Add(val => this.StartRangeA = val);
            propertyUpdaters.Add(val => this.StartRangeB = val);
            propertyUpdaters.Add(val => this.StartRangeC = val);
            propertyUpdaters.Add(val => this.StartRangeD = val);
            propertyUpdaters.Add(val => this.StartRangeE = val);
            var propertyUpdaters2 = new List<delegateToProperty>();
            propertyUpdaters2.Add(val => this.StopRangeA = val);
            propertyUpdaters2.Add(val => this.StopRangeB = val);
            propertyUpdaters2.Add(val => this.StopRangeC = val);
            propertyUpdaters2.Add(val => this.StopRangeD = val);
            propertyUpdaters2.Add(val => this.StopRangeE = val);

            // Ranges with any other mode keep their previous values; the match is exact and
            // case-sensitive, so "absolute" is skipped.
            for (int i = 0; i < modes.Length; i++)
            {
                if (modes[i].Equals("Absolute"))
                {
                    // The reply holds seven fields per range with start at offset 3 and stop at
                    // offset 4, so range C (i = 2) reads fields 17 and 18. Parsing uses the
                    // invariant culture, and a short reply or non-numeric field throws before later
                    // ranges are set.
                    propertyUpdaters[i](Double.Parse(res[3 + (7 * i)], CultureInfo.InvariantCulture)); //Start absolute level of range i
                    propertyUpdaters2[i](Double.Parse(res[4 + (7 * i)], CultureInfo.InvariantCulture)); //Stop absolute level of range i
                }
            }
        }

        /// <summary>
        /// Applies each field's state flag to its property through the base helper, pairing each
        /// property with the flag of the same range and side.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => this.StartRangeA, this.StartRangeAState);
            SetPropertyStateColor(() => this.StartRangeB, this.StartRangeBState);
            SetPropertyStateColor(() => this.StartRangeC, this.StartRangeCState);
            SetPropertyStateColor(() => this.StartRangeD, this.StartRangeDState);
            SetPropertyStateColor(() => this.StartRangeE, this.StartRangeEState);
            SetPropertyStateColor(() => this.StopRangeA, this.StopRangeAState);
            SetPropertyStateColor(() => this.StopRangeB, this.StopRangeBState);
            SetPropertyStateColor(() => this.StopRangeC, this.StopRangeCState);
            SetPropertyStateColor(() => this.StopRangeD, this.StopRangeDState);
            SetPropertyStateColor(() => this.StopRangeE, this.StopRangeEState);
        }

        /// <summary>
        /// Resets all ten flags to true, the same values they hold after construction.
        /// </summary>
        public override void InitPropertyState()
        {
            StartRangeAState = true;
            StartRangeBState = true;
            StartRangeCState = true;
            StartRangeDState = true;
            StartRangeEState = true;
            StopRangeAState = true;
            StopRangeBState = true;
            StopRangeCState = true;
            StopRangeDState = true;
            StopRangeEState = true;
        }
    }
}
