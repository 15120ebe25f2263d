/*
 * Holds the measurement segment's on/off switches and their paired integer values for five
 * measurement types. Each is a property whose setter raises change notification only when the
 * value differs. LoadInstrumentInfo reads each on/off and integer pair from the instrument through
 * VisaCatM and writes both through the setters, so bound views refresh. A parallel set of public
 * *State flags marks which values are valid; InitPropertyState resets them all to true, and
 * SetPropertyStateColor pushes them into the base panel's error list, so the indexer reports the
 * ones that are false.
 */
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentMeasurement : BaseSegment
    {
        public SegmentMeasurement()
            : base("Measurement")
        {
        }

        [ReNaming(DisplayedText = "Power Meas")]
        public OnOffSelector PowerMeas
        {
            get
            {
                return _PowerMeas;
            }
            set
            {
                // The equality check skips the notification when LoadInstrumentInfo writes back a
                // value the property already holds.
                if (_PowerMeas != value)
                {
                    _PowerMeas = value;
                    // The lambda form takes the notified name from the property itself, which
                    // keeps it the same as the name SetPropertyStateColor flags.
                    this.OnPropertyChanged(() => PowerMeas);
                }
            }
        } 
        private OnOffSelector _PowerMeas;
        [ReNaming(DisplayedText = "Power Meas(Avg)")]
        public int PowerMeasAvg
        {
            get
            {
                return _PowerMeasAvg;
            }
            set
            {
                if (_PowerMeasAvg != value)
                {
                    _PowerMeasAvg = value;
                    this.OnPropertyChanged(() => PowerMeasAvg);
                }
            }
        } 
        private int _PowerMeasAvg;
        [ReNaming(DisplayedText = "Modulation Ana")]
        public OnOffSelector ModAnalysis
        {
            get
            {
                return _ModAnalysis;
            }
            set
            {
                if (_ModAnalysis != value)
                {
                    _ModAnalysis = value;
                    this.OnPropertyChanged(() => ModAnalysis);
                }
            }
        }
        private OnOffSelector _ModAnalysis;
        [ReNaming(DisplayedText = "Modulation Ana(Avg)")]
        public int ModAnalysisAvg
        {
            get
            {
                return _ModAnalysisAvg;
            }
            set
            {
                if (_ModAnalysisAvg != value)
                {
                    _ModAnalysisAvg = value;
                    this.OnPropertyChanged(() => ModAnalysisAvg);
                }
            }
        }
        private int _ModAnalysisAvg;
        [ReNaming(DisplayedText = "ACLR")]
        public OnOffSelector AclrMeas
        {
            get
            {
                return _AclrMeas;
            }
            set
            {
                if (_AclrMeas != value)
                {
                    _AclrMeas = value;
                    this.OnPropertyChanged(() => AclrMeas);
                }
            }
        }
        private OnOffSelector _AclrMeas;
        [ReNaming(DisplayedText = "ACLR(Avg)")]
        public int AclrMeasAvg
        {
            get
            {
                return _AclrMeasAvg;
            }
            set
            {
                if (_AclrMeasAvg != value)
                {
                    _AclrMeasAvg = value;
                    this.OnPropertyChanged(() => AclrMeasAvg);
                }
            }
        }
        private int _AclrMeasAvg;
        [ReNaming(DisplayedText = "OBW")]
        public OnOffSelector ObwMeas
        {
            get
            {
                return _ObwMeas;
            }
            set
            {
                if (_ObwMeas != value)
                {
                    _ObwMeas = value;
                    this.OnPropertyChanged(() => ObwMeas);
                }
            }
        }
        private OnOffSelector _ObwMeas;
        [ReNaming(DisplayedText = "OBW(Avg)")]
        public int ObwMeasAvg
        {
            get
            {
                return _ObwMeasAvg;
            }
            set
            {
                if (_ObwMeasAvg != value)
                {
                    _ObwMeasAvg = value;
                    this.OnPropertyChanged(() => ObwMeasAvg);
                }
            }
        }
        private int _ObwMeasAvg;
        [ReNaming(DisplayedText = "SEM")]
        public OnOffSelector SemMeas
        {
            get
            {
                return _SemMeas;
            }
            set
            {
                if (_SemMeas != value)
                {
                    _SemMeas = value;
                    this.OnPropertyChanged(() => SemMeas);
                }
            }
        }
        private OnOffSelector _SemMeas;
        [ReNaming(DisplayedText = "SEM(Avg)")]
        public int SemMeasAvg
        {
            get
            {
                return _SemMeasAvg;
            }
            set
            {
                if (_SemMeasAvg != value)
                {
                    _SemMeasAvg = value;
                    this.OnPropertyChanged(() => SemMeasAvg);
                }
            }
        }
        private int _SemMeasAvg;

        /// <summary>
        /// One validity flag for each property above, all true at the start. Setting one false and
        /// then calling SetPropertyStateColor flags the matching property in the base panel's error
        /// list, and setting it true again and repeating the call clears the flag.
        /// </summary>
        public bool PowerMeasState = true;
        public bool PowerMeasAvgState = true;
        public bool ModAnalysisState = true;
        public bool ModAnalysisAvgState = true;
        public bool AclrMeasState = true;
        public bool AclrMeasAvgState = true;
        public bool ObwMeasState = true;
        public bool ObwMeasAvgState = true;
        public bool SemMeasState = true;
        public bool SemMeasAvgState = true;

        /// <summary>
        /// Applies all ten flags in one pass. Each call adds or removes the name and always raises
        /// a notification, so ten notifications fire even when no flag changed.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => PowerMeas, PowerMeasState);
            SetPropertyStateColor(() => PowerMeasAvg, PowerMeasAvgState);
            SetPropertyStateColor(() => ModAnalysis, ModAnalysisState);
            SetPropertyStateColor(() => ModAnalysisAvg, ModAnalysisAvgState);
            SetPropertyStateColor(() => AclrMeas, AclrMeasState);
            SetPropertyStateColor(() => AclrMeasAvg, AclrMeasAvgState);
            SetPropertyStateColor(() => ObwMeas, ObwMeasState);
            SetPropertyStateColor(() => ObwMeasAvg, ObwMeasAvgState);
            SetPropertyStateColor(() => SemMeas, SemMeasState);
            SetPropertyStateColor(() => SemMeasAvg, SemMeasAvgState);
        }

        /// <summary>
        /// Resets only the flags; properties that are already flagged stay flagged until
        /// SetPropertyStateColor runs again.
        /// </summary>
        public override void InitPropertyState()
        {
            PowerMeasState = true;
            PowerMeasAvgState = true;
            ModAnalysisState = true;
            ModAnalysisAvgState = true;
            AclrMeasState = true;
            AclrMeasAvgState = true;
            ObwMeasState = true;
            ObwMeasAvgState = true;
            SemMeasState = true;
            SemMeasAvgState = true;
        }

        #region Load
        public void LoadInstrumentInfo()
        {
            // The same two locals take each out pair in turn; every pair is assigned to its
            // properties before the next query overwrites the locals.
            OnOffSelector OnOff;
            int value;

            // Each pair is assigned right after its own query, so if a later query throws, the
            // pairs read before it keep their new values.
            VisaCatM.GetMeasPwrInfo(out OnOff, out value);
            PowerMeas = OnOff;
            PowerMeasAvg = value;

            VisaCatM.GetMeasModInfo(out OnOff, out value);
            ModAnalysis = OnOff;
            ModAnalysisAvg = value;

            VisaCatM.GetMeasAclrInfo(out OnOff, out value);
            AclrMeas = OnOff;
            AclrMeasAvg = value;

            VisaCatM.GetMeasObwInfo(out OnOff, out value);
            ObwMeas = OnOff;
            ObwMeasAvg = value;

            VisaCatM.GetMeasSemInfo(out OnOff, out value);
            SemMeas = OnOff;
            SemMeasAvg = value;
        }
        #endregion
    }
}
