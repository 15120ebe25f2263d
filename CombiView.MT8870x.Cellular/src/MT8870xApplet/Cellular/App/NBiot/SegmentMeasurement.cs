/*
 * Holds the NB-IoT measurement segment's settings: an on/off selector and an average count for
 * five measurement items, each with its own state flag. LoadInstrumentInfo fills the properties
 * through VisaNBiot queries. SetPropertyStateColor passes each property and its flag to the base
 * segment, and InitPropertyState sets all the flags back to true. No method in this class changes
 * a flag to false; the flags are public fields, so code outside the class can set them.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentMeasurement : BaseSegment
    {
        /// <summary>
        /// Ten public flags, one per property, each starting at true. They are read only by
        /// SetPropertyStateColor and reset by InitPropertyState.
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
        /// Each setter checks the new value against the backing field and raises OnPropertyChanged
        /// only when the value differs, so reloading identical instrument values sends no
        /// notifications.
        /// </summary>
        OnOffSelector _PowerMeas;
        [ReNaming(DisplayedText = "Power Meas")]
        public OnOffSelector PowerMeas
        {
            get { return _PowerMeas; }
            set { if (_PowerMeas != value) { _PowerMeas = value; OnPropertyChanged(() => PowerMeas); } }
        }

        int _PowerMeasAvg;
        [ReNaming(DisplayedText = "Power Meas(Avg)")]
        public int PowerMeasAvg
        {
            get { return _PowerMeasAvg; }
            set { if (_PowerMeasAvg != value) { _PowerMeasAvg = value; OnPropertyChanged(() => PowerMeasAvg); } }
        }

        OnOffSelector _ModAnalysis;
        [ReNaming(DisplayedText = "Modulation Ana")]
        public OnOffSelector ModAnalysis
        {
            get { return _ModAnalysis; }
            set { if (_ModAnalysis != value) { _ModAnalysis = value; OnPropertyChanged(() => ModAnalysis); } }
        }

        int _ModAnalysisAvg;
        [ReNaming(DisplayedText = "Modulation Ana(Avg)")]
        public int ModAnalysisAvg
        {
            get { return _ModAnalysisAvg; }
            set { if (_ModAnalysisAvg != value) { _ModAnalysisAvg = value; OnPropertyChanged(() => ModAnalysisAvg); } }
        }

        OnOffSelector _AclrMeas;
        [ReNaming(DisplayedText = "ACLR")]
        public OnOffSelector AclrMeas
        {
            get { return _AclrMeas; }
            set { if (_AclrMeas != value) { _AclrMeas = value; OnPropertyChanged(() => AclrMeas); } }
        }

        int _AclrMeasAvg;
        [ReNaming(DisplayedText = "ACLR(Avg)")]
        public int AclrMeasAvg
        {
            get { return _AclrMeasAvg; }
            set { if (_AclrMeasAvg != value) { _AclrMeasAvg = value; OnPropertyChanged(() => AclrMeasAvg); } }
        }

        OnOffSelector _ObwMeas;
        [ReNaming(DisplayedText = "OBW")]
        public OnOffSelector ObwMeas
        {
            get { return _ObwMeas; }
            set { if (_ObwMeas != value) { _ObwMeas = value; OnPropertyChanged(() => ObwMeas); } }
        }

        int _ObwMeasAvg;
        [ReNaming(DisplayedText = "OBW(Avg)")]
        public int ObwMeasAvg
        {
            get { return _ObwMeasAvg; }
            set { if (_ObwMeasAvg != value) { _ObwMeasAvg = value; OnPropertyChanged(() => ObwMeasAvg); } }
        }

        OnOffSelector _SemMeas;
        [ReNaming(DisplayedText = "SEM")]
        public OnOffSelector SemMeas
        {
            get { return _SemMeas; }
            set { if (_SemMeas != value) { _SemMeas = value; OnPropertyChanged(() => SemMeas); } }
        }

        int _SemMeasAvg;
        [ReNaming(DisplayedText = "SEM(Avg)")]
        public int SemMeasAvg
        {
            get { return _SemMeasAvg; }
            set { if (_SemMeasAvg != value) { _SemMeasAvg = value; OnPropertyChanged(() => SemMeasAvg); } }
        }

        /// <summary>
        /// Unlike the LTE segment, the constructor sets no average counts, so all five start at 0
        /// and the selectors keep their default value until LoadInstrumentInfo runs.
        /// </summary>
        public SegmentMeasurement()
            : base("Measurement")
        {
        }

        /// <summary>
        /// Each property is passed as a lambda, so the base receives the property itself rather
        /// than its current value, together with the flag that matches it.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() => this.PowerMeas, PowerMeasState);
            base.SetPropertyStateColor(() => this.PowerMeasAvg, PowerMeasAvgState);
            base.SetPropertyStateColor(() => this.ModAnalysis, ModAnalysisState);
            base.SetPropertyStateColor(() => this.ModAnalysisAvg, ModAnalysisAvgState);
            base.SetPropertyStateColor(() => this.AclrMeas, AclrMeasState);
            base.SetPropertyStateColor(() => this.AclrMeasAvg, AclrMeasAvgState);
            base.SetPropertyStateColor(() => this.ObwMeas, ObwMeasState);
            base.SetPropertyStateColor(() => this.ObwMeasAvg, ObwMeasAvgState);
            base.SetPropertyStateColor(() => this.SemMeas, SemMeasState);
            base.SetPropertyStateColor(() => this.SemMeasAvg, SemMeasAvgState);
        }

        /// <summary>
        /// Sets the same ten flags as the field initializers, which restores the starting state
        /// after code outside the class changed any of them.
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

        /// <summary>
        /// Reads the items in the order Power, Modulation, ACLR, OBW, SEM. The same two locals are
        /// reused for every query, so each pair of assignments must directly follow its own query
        /// call. The flags are left unchanged.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            OnOffSelector onoff;
            int count;
            // Each query hands back the selector and the count through out parameters, which are
            // copied into the properties straight away.
            VisaNBiot.GetMeasPwrInfo(out onoff, out count);
            PowerMeas = onoff;
            PowerMeasAvg = count;
            VisaNBiot.GetMeasModInfo(out onoff, out count);
            ModAnalysis = onoff;
            ModAnalysisAvg = count;
            VisaNBiot.GetMeasAclrInfo(out onoff, out count);
            AclrMeas = onoff;
            AclrMeasAvg = count;
            VisaNBiot.GetMeasObwInfo(out onoff, out count);
            ObwMeas = onoff;
            ObwMeasAvg = count;
            VisaNBiot.GetMeasSemInfo(out onoff, out count);
            SemMeas = onoff;
            SemMeasAvg = count;
        }
    }

}
