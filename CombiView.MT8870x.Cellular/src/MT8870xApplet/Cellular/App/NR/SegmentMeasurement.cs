/*
 * Shows, for NR, which of five measurements are switched on and the averaging count of each:
 * power, modulation analysis, ACLR, OBW and SEM. LoadInstrumentInfo queries the instrument once
 * per measurement and assigns both values through the properties. The property setters raise
 * PropertyChanged only when a value differs. Each property has a matching state flag that
 * SetPropertyStateColor passes with it and that InitPropertyState resets to true.
 */
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentMeasurement : BaseSegment
    {
        #region proterty

        /// <summary>
        /// Backing fields come in pairs, an on/off selector and its averaging count, one pair per
        /// measurement.
        /// </summary>
        private OnOffSelector _PowerMeas;
        private int _PowerMeasAvg;
        private OnOffSelector _ModAnalysis;
        private int _ModAnalysisAvg;
        private OnOffSelector _AclrMeas;
        private int _AclrMeasAvg;
        private OnOffSelector _ObwMeas;
        private int _ObwMeasAvg;
        private OnOffSelector _SemMeas;
        private int _SemMeasAvg;


        [ReNaming(DisplayedText = "Power Meas")]
        public OnOffSelector PowerMeas
        {
            get { return _PowerMeas; }
            // Every setter in this class follows the same rule: store and notify only on a change.
            // Reloading identical instrument values therefore raises no events.
            set
            {
                if (_PowerMeas != value)
                {
                    _PowerMeas = value;
                    OnPropertyChanged(() => this.PowerMeas);
                }
            }
        }

        [ReNaming(DisplayedText = "Power Meas(Avg)")]
        public int PowerMeasAvg
        {
            get { return _PowerMeasAvg; }
            set
            {
                if (_PowerMeasAvg != value)
                {
                    _PowerMeasAvg = value;
                    OnPropertyChanged(() => this.PowerMeasAvg);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Ana")]
        public OnOffSelector ModAnalysis
        {
            get { return _ModAnalysis; }
            set
            {
                if (_ModAnalysis != value)
                {
                    _ModAnalysis = value;
                    OnPropertyChanged(() => this.ModAnalysis);
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation Ana(Avg)")]
        public int ModAnalysisAvg
        {
            get { return _ModAnalysisAvg; }
            set
            {
                if (_ModAnalysisAvg != value)
                {
                    _ModAnalysisAvg = value;
                    OnPropertyChanged(() => this.ModAnalysisAvg);
                }
            }
        }

        [ReNaming(DisplayedText = "ACLR")]
        public OnOffSelector AclrMeas
        {
            get { return _AclrMeas; }
            set
            {
                if (_AclrMeas != value)
                {
                    _AclrMeas = value;
                    OnPropertyChanged(() => this.AclrMeas);
                }
            }
        }

        [ReNaming(DisplayedText = "ACLR(Avg)")]
        public int AclrMeasAvg
        {
            get { return _AclrMeasAvg; }
            set
            {
                if (_AclrMeasAvg != value)
                {
                    _AclrMeasAvg = value;
                    OnPropertyChanged(() => this.AclrMeasAvg);
                }
            }
        }

        [ReNaming(DisplayedText = "OBW")]
        public OnOffSelector ObwMeas
        {
            get { return _ObwMeas; }
            set
            {
                if (_ObwMeas != value)
                {
                    _ObwMeas = value;
                    OnPropertyChanged(() => this.ObwMeas);
                }
            }
        }

        [ReNaming(DisplayedText = "OBW(Avg)")]
        public int ObwMeasAvg
        {
            get { return _ObwMeasAvg; }
            set
            {
                if (_ObwMeasAvg != value)
                {
                    _ObwMeasAvg = value;
                    OnPropertyChanged(() => this.ObwMeasAvg);
                }
            }
        }

        [ReNaming(DisplayedText = "SEM")]
        public OnOffSelector SemMeas
        {
            get { return _SemMeas; }
            set
            {
                if (_SemMeas != value)
                {
                    _SemMeas = value;
                    OnPropertyChanged(() => this.SemMeas);
                }
            }
        }

        [ReNaming(DisplayedText = "SEM(Avg)")]
        public int SemMeasAvg
        {
            get { return _SemMeasAvg; }
            set
            {
                if (_SemMeasAvg != value)
                {
                    _SemMeasAvg = value;
                    OnPropertyChanged(() => this.SemMeasAvg);
                }
            }
        }

        #endregion proterty

        #region propertyState

        /// <summary>
        /// There is one flag per property, and each starts as true. SetPropertyStateColor reads the
        /// flags, and InitPropertyState restores them all to true.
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

        #endregion propertyState

        #region Constructor


        /// <summary>
        /// No fields are set here. The selectors start at their type's default value and the
        /// averaging counts start at 0 until LoadInstrumentInfo runs.
        /// </summary>
        public SegmentMeasurement() : base("Measurement")
        {
        }

        #endregion Constructor

        /// <summary>
        ///  UI変更時のバー表示色を設定
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Each property is paired with its own flag. Adding a measurement means adding a
            // property, a flag, a line here and a line in InitPropertyState.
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
        ///  UI変更時のバー表示色を設定に使うフラグを初期化
        /// </summary>
        public override void InitPropertyState()
        {
            // Must cover the same ten flags that SetPropertyStateColor reads, so that no field
            // keeps a stale color after a reset.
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

        /// <summary>
        /// 装置情報を取得
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The two out variables are reused for every query; each call overwrites both before
            // they are read.
            OnOffSelector measState;
            int measAvg;

            // For example, if the instrument reports an average of 10 and PowerMeasAvg already
            // holds 10, only a changed PowerMeas can raise a notification for this pair.
            VisaNR.GetMeasPwrInfo(out measState, out measAvg);
            PowerMeas = measState;
            PowerMeasAvg = measAvg;

            // The queries run in the order power, modulation, ACLR, OBW, SEM. If one of them
            // throws, the later properties keep their old values.
            VisaNR.GetMeasModInfo(out measState, out measAvg);
            ModAnalysis = measState;
            ModAnalysisAvg = measAvg;

            VisaNR.GetMeasAclrInfo(out measState, out measAvg);
            AclrMeas = measState;
            AclrMeasAvg = measAvg;

            VisaNR.GetMeasObwInfo(out measState, out measAvg);
            ObwMeas = measState;
            ObwMeasAvg = measAvg;

            // SEM is read last, so its values are the last to be replaced.
            VisaNR.GetMeasSemInfo(out measState, out measAvg);
            SemMeas = measState;
            SemMeasAvg = measAvg;
        }
    }
}
