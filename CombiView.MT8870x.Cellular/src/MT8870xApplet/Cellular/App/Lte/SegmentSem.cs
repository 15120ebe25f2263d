/*
 * Keeps the four spectrum emission mask template limits for the current LTE bandwidth and, in
 * uplink carrier aggregation, six extra intra-band contiguous limits held on a separate
 * SemTemplate object. The limits are read from the instrument by text queries whose names are
 * built from the bandwidth reply, and each reply is parsed as an invariant-culture number. The
 * panel reference given to the constructor is used for applet version checks, which decide whether
 * the template is shown, coloured and reset. SemTemplate exists only after _LoadIntraContTemplate
 * has run, so that call must come before LoadInstrumentInfo_ULCA, and before SetPropertyStateColor
 * or InitPropertyState on VER_02_08_37B or later.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class SegmentSem : BaseSegment
    {
        // REFERENCE
        private PanelLte _P = null;

        /// <summary>
        /// Each range field starts at 0 but the constructor sets it to 4, so 0 is never the
        /// displayed value.
        /// </summary>
        private double _templaterRange1 = 0;
        [ReNaming(DisplayedText = "template range1(dBm)")]
        [NumericEntry(1, (double)1)]
        public double templaterRange1
        {
            get { return _templaterRange1; }
            set
            {
                // Raising the change notice only on a real change keeps a reload with the same
                // values from refreshing the bound controls.
                if (_templaterRange1 != value)
                {
                    // The field is stored before the notice is raised, so a listener that reads
                    // the property while handling the notice gets the new value rather than the
                    // old one.
                    _templaterRange1 = value;
                    // The lambda names the property as an expression rather than a string, so
                    // renaming the property keeps the notice pointing at it.
                    OnPropertyChanged(() => this.templaterRange1);
                }
            }
        }

        /// <summary>
        /// Second range; it follows the same store-then-notify pattern as the first, so it starts
        /// at 0 and the constructor moves it to 4.
        /// </summary>
        private double _templaterRange2 = 0;
        [ReNaming(DisplayedText = "template range2(dBm)")]
        [NumericEntry(1, (double)1)]
        public double templaterRange2
        {
            get { return _templaterRange2; }
            set
            {
                // The comparison is an exact double equality, so a parsed reply of "4.0" against a
                // current value of 4 raises no notice, while 4.0001 would.
                if (_templaterRange2 != value)
                {
                    _templaterRange2 = value;
                    OnPropertyChanged(() => this.templaterRange2);
                }
            }
        }

        /// <summary>
        /// Third range, built the same way as the other three and filled from query index 3.
        /// </summary>
        private double _templaterRange3 = 0;
        [ReNaming(DisplayedText = "template range3(dBm)")]
        [NumericEntry(1, (double)1)]
        public double templaterRange3
        {
            get { return _templaterRange3; }
            set
            {
                if (_templaterRange3 != value)
                {
                    _templaterRange3 = value;
                    OnPropertyChanged(() => this.templaterRange3);
                }
            }
        }

        /// <summary>
        /// Fourth range, filled from query index 4; its two attributes are listed in the other
        /// order but carry the same settings as the other ranges.
        /// </summary>
        private double _templaterRange4 = 0;
        [NumericEntry(1, (double)1)]
        [ReNaming(DisplayedText = "template range4(dBm)")]
        public double templaterRange4
        {
            get { return _templaterRange4; }
            set
            {
                if (_templaterRange4 != value)
                {
                    _templaterRange4 = value;
                    OnPropertyChanged(() => this.templaterRange4);
                }
            }
        }

        /// <summary>
        /// Stays null until _LoadIntraContTemplate runs, and SetPropertyStateColor,
        /// InitPropertyState and LoadInstrumentInfo_ULCA all dereference it.
        /// </summary>
        [ReNaming(DisplayedText = "Intra-band Contiguous")]
        public SegmentSemTemplate SemTemplate { get; set; }

        /// <summary>
        /// Hides the intra-band contiguous template whenever the applet version reported by the
        /// panel is older than VER_02_08_37B.
        /// </summary>
        [DoNotDisplay()]
        public bool SemTemplate_IsHidden_
        {
            // The getter has no cache: each read asks the panel for the applet version again, so
            // the answer follows the version the panel reports at that moment.
            get
            {
                // The test is strictly less than, so an applet reporting exactly VER_02_08_37B
                // returns false and the template is shown.
                if (_P.checkAplVer() < _P.VER_02_08_37B)
                {
                    return true;
                }
                return false;
            }
        }
    }

    public partial class SegmentSem : BaseSegment
    {
        /// <summary>
        /// Validity flags for the four range fields; SetPropertyStateColor reads them and
        /// InitPropertyState sets them back to true.
        /// </summary>
        public bool templaterRange1State = true;
        public bool templaterRange2State = true;
        public bool templaterRange3State = true;
        public bool templaterRange4State = true;

        /// <summary>
        /// The panel is kept so version checks can be made later; the four ranges start at 4 until
        /// the instrument is read.
        /// </summary>
        public SegmentSem(PanelLte p)
            : base("Spectrum Emission Mask")
        {
            // _P must not be null, because SemTemplate_IsHidden_, SetPropertyStateColor and
            // InitPropertyState all call checkAplVer on it.
            _P = p;
            // Assigned through the properties, so each change from 0 to 4 raises a change notice.
            templaterRange1 = 4;
            templaterRange2 = 4;
            templaterRange3 = 4;
            templaterRange4 = 4;
        }

        /// <summary>
        /// Reads the four SEM template limits for the current bandwidth. Any failed query returns
        /// at once, leaving earlier ranges updated and later ones unchanged. A reply that is not a
        /// number makes double.Parse throw.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The flag starts as true but is overwritten by the first query, so its starting value
            // never decides anything.
            bool fSucceeded = true;

            String strvalue = "";
            String bandwidthValue = "";

            // The bandwidth reply is pasted into the next query names as it stands, e.g. "5MHZ"
            // gives "SEM_TEMPLATE_5MHZ? 1".
            fSucceeded = VisaMain.Query("BANDWIDTH?", out bandwidthValue);
            // Every later query name is built from the bandwidth reply, so returning here leaves
            // all four ranges exactly as they were.
            if (!fSucceeded) return;

            // The trailing number in the query, 1 to 4, picks which of the four limits the
            // instrument returns, and it matches the range field it fills.
            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue + "? 1", out strvalue);
            if (!fSucceeded) return;
            // InvariantCulture makes a reply such as "-13.5" parse as -13.5 even on a system whose
            // locale uses a comma as the decimal mark.
            this.templaterRange1 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue + "? 2", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange2 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue + "? 3", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange3 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            // The fourth query is the last one, so only a full run of all five queries updates
            // every range.
            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue + "? 4", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange4 = double.Parse(strvalue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same as LoadInstrumentInfo for the primary carrier, then picks an intra-band contiguous
        /// template from the primary and SCC1 bandwidth pair and reads its six limits into
        /// SemTemplate. A failed query stops the whole load with only part of the values updated.
        /// </summary>
        public void LoadInstrumentInfo_ULCA()
        {
            bool fSucceeded = true;

            String strvalue = "";
            String bandwidthValue_PCC = "";
            String bandwidthValue_SCC = "";

            // The primary carrier bandwidth comes from the same query that the single-carrier load
            // uses, so the four plain ranges match what LoadInstrumentInfo would read.
            fSucceeded = VisaMain.Query("BANDWIDTH?", out bandwidthValue_PCC);
            if (!fSucceeded) return;
            // The SCC1 bandwidth is used only to choose the contiguous template; the four plain
            // ranges come from the primary bandwidth alone.
            fSucceeded = VisaMain.Query("BANDWIDTH_SCC1?", out bandwidthValue_SCC);
            // Both bandwidths are fetched before any range is touched, so a failure here leaves
            // every value unchanged.
            if (!fSucceeded) return;

            // These four reads repeat LoadInstrumentInfo's steps instead of calling it, so a
            // failure at any point also stops the template step that follows.
            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue_PCC + "? 1", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange1 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue_PCC + "? 2", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange2 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue_PCC + "? 3", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange3 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            fSucceeded = VisaMain.Query("SEM_TEMPLATE_" + bandwidthValue_PCC + "? 4", out strvalue);
            if (!fSucceeded) return;
            this.templaterRange4 = double.Parse(strvalue, CultureInfo.InvariantCulture);

            //[Intra-band Contiguous]
            String strvalue_RBNum_PCC = "";
            String strvalue_RBNum_SCC = "";

            // These two resource-block replies are read only as success checks; a failed query
            // still ends the load before any template is chosen.
            fSucceeded = VisaMain.Query("ULRMC_RB_SCC1?", out strvalue_RBNum_PCC);
            if (!fSucceeded) return;
            fSucceeded = VisaMain.Query("ULRMC_RB?", out strvalue_RBNum_SCC);
            if (!fSucceeded) return;

            //CC#1     CC#2
            //5MHz + 20MHz
            if (   ( bandwidthValue_PCC == "5MHZ" && bandwidthValue_SCC == "20MHZ") 
                || ( bandwidthValue_PCC == "20MHZ" && bandwidthValue_SCC == "5MHZ"))
            {
                // Each contiguous template name lists a smaller carrier first: in this branch, a
                // 5MHz carrier paired with a 20MHz one. Both carrier orders reach it, so PCC
                // "20MHZ" with SCC "5MHZ" reads the same template as PCC "5MHZ" with SCC "20MHZ".
                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_25RB_100RB? 1", out strvalue);
                if (!fSucceeded) return;
                // The contiguous template has six limits against four for a single carrier, so
                // indexes 1 to 6 fill templaterRange1_IntraCont through templaterRange6_IntraCont
                // in order.
                SemTemplate.templaterRange1_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_25RB_100RB? 2", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange2_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_25RB_100RB? 3", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange3_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_25RB_100RB? 4", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange4_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_25RB_100RB? 5", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange5_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_25RB_100RB? 6", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange6_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);
            }
            //10MHz + 20MHz
            else if (   (bandwidthValue_PCC == "10MHZ" && bandwidthValue_SCC == "20MHZ")
                     || (bandwidthValue_PCC == "20MHZ" && bandwidthValue_SCC == "10MHZ"))
            {
                // A 10MHz carrier paired with a 20MHz one in either order reads the 50RB_100RB
                // template; the same six-step read-and-return pattern follows.
                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_50RB_100RB? 1", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange1_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_50RB_100RB? 2", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange2_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_50RB_100RB? 3", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange3_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_50RB_100RB? 4", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange4_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_50RB_100RB? 5", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange5_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_50RB_100RB? 6", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange6_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);
            }
            //15MHz + 20MHz
            else if (   (bandwidthValue_PCC == "15MHZ" && bandwidthValue_SCC == "20MHZ")
                     || (bandwidthValue_PCC == "20MHZ" && bandwidthValue_SCC == "15MHZ"))
            {
                // A 15MHz carrier paired with a 20MHz one, in either order, reads the 75RB_100RB
                // template.
                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_100RB? 1", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange1_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_100RB? 2", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange2_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_100RB? 3", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange3_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_100RB? 4", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange4_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_100RB? 5", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange5_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_100RB? 6", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange6_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);
            }
            //15MHz + 15MHz
            else if (   (bandwidthValue_PCC == "15MHZ" && bandwidthValue_SCC == "15MHZ")
                     || (bandwidthValue_PCC == "15MHZ" && bandwidthValue_SCC == "15MHZ"))
            {
                // Two 15MHz carriers read the 75RB_75RB template.
                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_75RB? 1", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange1_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_75RB? 2", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange2_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_75RB? 3", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange3_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_75RB? 4", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange4_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_75RB? 5", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange5_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_75RB_75RB? 6", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange6_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);
            }
            //20MHz + 20MHz
            else if (   (bandwidthValue_PCC == "20MHZ" && bandwidthValue_SCC == "20MHZ")
                     || (bandwidthValue_PCC == "20MHZ" && bandwidthValue_SCC == "20MHZ"))
            {
                // Two 20MHz carriers read the 100RB_100RB template, the largest pair handled by
                // name.
                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_100RB_100RB? 1", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange1_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_100RB_100RB? 2", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange2_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_100RB_100RB? 3", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange3_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_100RB_100RB? 4", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange4_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_100RB_100RB? 5", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange5_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_100RB_100RB? 6", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange6_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);
            }
            else
            {
                // Any pair not matched above, including equal 5MHz or 10MHz carriers, reads the
                // shared OTHER template.
                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_OTHER? 1", out strvalue);
                // Matching is by exact, case-sensitive text, so a reply spelled "5MHz" or with a
                // space matches no branch above and also reads this OTHER template.
                if (!fSucceeded) return;
                SemTemplate.templaterRange1_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_OTHER? 2", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange2_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_OTHER? 3", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange3_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_OTHER? 4", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange4_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_OTHER? 5", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange5_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);

                fSucceeded = VisaMain.Query("SEM_TEMPLATE_CONTCC_OTHER? 6", out strvalue);
                if (!fSucceeded) return;
                SemTemplate.templaterRange6_IntraCont = double.Parse(strvalue, CultureInfo.InvariantCulture);
            }
         }

        /// <summary>
        /// Each range field is coloured from its own validity flag through the base helper, so a
        /// flag set to false elsewhere shows on that field the next time this runs.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => this.templaterRange1, this.templaterRange1State);
            SetPropertyStateColor(() => this.templaterRange2, this.templaterRange2State);
            SetPropertyStateColor(() => this.templaterRange3, this.templaterRange3State);
            SetPropertyStateColor(() => this.templaterRange4, this.templaterRange4State);

            // The template's own colours are set only from VER_02_08_37B on, the same version from
            // which the template is shown.
            if (_P.checkAplVer() >= _P.VER_02_08_37B)
            {
                // SemTemplate is dereferenced here, so on VER_02_08_37B or later this needs
                // _LoadIntraContTemplate to have run first.
                SemTemplate.SetPropertyStateColor();
            }
        }

        /// <summary>
        /// All four range flags are set back to true here, so any earlier invalid marks are cleared
        /// before new checks set them again.
        /// </summary>
        public override void InitPropertyState()
        {
            this.templaterRange1State = true;
            this.templaterRange2State = true;
            this.templaterRange3State = true;
            this.templaterRange4State = true;

            // Template flags are reset only from VER_02_08_37B on, matching the version test used
            // for showing the template.
            if (_P.checkAplVer() >= _P.VER_02_08_37B)
            {
                // As in SetPropertyStateColor, this line needs SemTemplate to exist once the
                // version test passes; all six template flags are reset together.
                this.SemTemplate.templaterRange1State_IntraCont = true;
                this.SemTemplate.templaterRange2State_IntraCont = true;
                this.SemTemplate.templaterRange3State_IntraCont = true;
                this.SemTemplate.templaterRange4State_IntraCont = true;
                this.SemTemplate.templaterRange5State_IntraCont = true;
                this.SemTemplate.templaterRange6State_IntraCont = true;
            }
        }

        //Intra-band Contiguous START =========================================
        public void _LoadIntraContTemplate(out SegmentSemTemplate s)
        {
            // Each call builds a new template object, so intra-band values loaded earlier are
            // dropped, and any reference kept to the old object no longer sees later loads.
            SemTemplate = new SegmentSemTemplate();
            // The caller receives the same instance that SemTemplate holds, so limits written by
            // LoadInstrumentInfo_ULCA can be seen through the caller's reference too.
            s = SemTemplate;
        }       
        //Intra-band Contiguous END ===========================================
    }
}
