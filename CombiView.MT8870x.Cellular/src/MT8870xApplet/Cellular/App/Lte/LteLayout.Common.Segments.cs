/*
 * Holds six editable dBm values named template range1 to range6, each with display text and a
 * numeric-entry attribute, plus a public bool flag per value. The flags default to true and are
 * read only by SetPropertyStateColor, which passes each value and its flag to the base class to
 * colour that field. Each setter stores and raises OnPropertyChanged only when the new value
 * differs from the stored one. The constructor sets all six values to 4 through their setters.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public class SegmentSemTemplate : BaseSegment
    {

        /// <summary>
        /// Starts at 0 with no initializer, like range4 and range6, so it has the same starting
        /// value as the fields that explicitly start at 0.
        /// </summary>
        private double _templaterRange1_IntraCont;
        [ReNaming(DisplayedText = "template range1(dBm)"), NumericEntry(1, 1)]
        public double templaterRange1_IntraCont
        {
            get
            {
                return _templaterRange1_IntraCont;
            }
            set
            {
                // Exact double comparison: re-assigning the same value neither stores nor
                // notifies, so a reload with unchanged data raises no events, but any tiny
                // difference counts as a change.
                if (_templaterRange1_IntraCont != value)
                {
                    _templaterRange1_IntraCont = value;
                    OnPropertyChanged(() => templaterRange1_IntraCont);
                }
            }
        }

        private double _templaterRange2_IntraCont = 0;
        [ReNaming(DisplayedText = "template range2(dBm)"), NumericEntry(1, 1)]
        public double templaterRange2_IntraCont
        {
            get
            {
                return _templaterRange2_IntraCont;
            }
            set
            {
                if (_templaterRange2_IntraCont != value)
                {
                    _templaterRange2_IntraCont = value;
                    OnPropertyChanged(() => templaterRange2_IntraCont);
                }
            }
        }

        private double _templaterRange3_IntraCont = 0;
        [ReNaming(DisplayedText = "template range3(dBm)"), NumericEntry(1, 1)]
        public double templaterRange3_IntraCont
        {
            get
            {
                return _templaterRange3_IntraCont;
            }
            set
            {
                if (_templaterRange3_IntraCont != value)
                {
                    _templaterRange3_IntraCont = value;
                    OnPropertyChanged(() => templaterRange3_IntraCont);
                }
            }
        }

        private double _templaterRange4_IntraCont;
        [ReNaming(DisplayedText = "template range4(dBm)"), NumericEntry(1, 1)]
        public double templaterRange4_IntraCont
        {
            get
            {
                return _templaterRange4_IntraCont;
            }
            set
            {
                if (_templaterRange4_IntraCont != value)
                {
                    _templaterRange4_IntraCont = value;
                    OnPropertyChanged(() => templaterRange4_IntraCont);
                }
            }
        }

        private double _templaterRange5_IntraCont = 0;
        [ReNaming(DisplayedText = "template range5(dBm)"), NumericEntry(1, 1)]
        public double templaterRange5_IntraCont
        {
            get
            {
                return _templaterRange5_IntraCont;
            }
            set
            {
                if (_templaterRange5_IntraCont != value)
                {
                    _templaterRange5_IntraCont = value;
                    OnPropertyChanged(() => templaterRange5_IntraCont);
                }
            }
        }

        private double _templaterRange6_IntraCont;
        [ReNaming(DisplayedText = "template range6(dBm)"), NumericEntry(1, 1)]
        public double templaterRange6_IntraCont
        {
            get
            {
                return _templaterRange6_IntraCont;
            }
            set
            {
                if (_templaterRange6_IntraCont != value)
                {
                    _templaterRange6_IntraCont = value;
                    OnPropertyChanged(() => templaterRange6_IntraCont);
                }
            }
        }

        /// <summary>
        /// Nothing in this class sets these flags to false, so unless other code changes them every
        /// field is passed to the colouring call with true.
        /// </summary>
        public bool templaterRange1State_IntraCont = true; // used only for color coding
        public bool templaterRange2State_IntraCont = true; // used only for color coding
        public bool templaterRange3State_IntraCont = true; // used only for color coding
        public bool templaterRange4State_IntraCont = true; // used only for color coding
        public bool templaterRange5State_IntraCont = true; // used only for color coding
        public bool templaterRange6State_IntraCont = true; // used only for color coding

        public SegmentSemTemplate()
            : base("")
        {
            // These go through the setters, and every backing field starts at 0, so each
            // assignment passes the inequality check and raises a change notification during
            // construction.
            templaterRange1_IntraCont = 4;
            templaterRange2_IntraCont = 4;
            templaterRange3_IntraCont = 4;
            templaterRange4_IntraCont = 4;
            templaterRange5_IntraCont = 4;
            templaterRange6_IntraCont = 4;
        }

        /// <summary>
        /// Each property is passed with its own flag, range1 with range1State and so on up to 6.
        /// Call it after the flags change so the colours follow.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => templaterRange1_IntraCont, templaterRange1State_IntraCont);
            this.SetPropertyStateColor(() => templaterRange2_IntraCont, templaterRange2State_IntraCont);
            this.SetPropertyStateColor(() => templaterRange3_IntraCont, templaterRange3State_IntraCont);
            this.SetPropertyStateColor(() => templaterRange4_IntraCont, templaterRange4State_IntraCont);
            this.SetPropertyStateColor(() => templaterRange5_IntraCont, templaterRange5State_IntraCont);
            this.SetPropertyStateColor(() => templaterRange6_IntraCont, templaterRange6State_IntraCont);
        }
    }
}
