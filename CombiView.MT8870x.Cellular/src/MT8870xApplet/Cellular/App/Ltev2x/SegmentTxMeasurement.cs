/*
 * Holds the Ltev2x Tx measurement offset in milliseconds, refreshes it from the instrument and
 * pairs it with a state flag for coloring.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentTxMeasurement : BaseSegment
    {
        PanelLtev2x _P;
        //UI Properties
        [ReNamingAttribute(DisplayedText = "Measurement Offset(ms)")]
        [NumericEntry(1, 1)]
        public double MeasOffset
        {
            get
            {
                return _MeasOffset;
            }
            set
            {
                // Exact double comparison: the notification fires only when the new value differs,
                // so reloading an unchanged offset raises nothing.
                if (_MeasOffset != value)
                {
                    _MeasOffset = value;
                    OnPropertyChanged(() => MeasOffset);
                }
            }
        }
        private double _MeasOffset;

        //UI Status Properties
        public bool MeasOffsetState = true;

        //Script Properties

        //N-API Properties

        //Constructor and Destructor
        public SegmentTxMeasurement(PanelLtev2x p)
            : base("Tx Measurement")
        {
            _P = p;
        }

        /// <summary>
        /// Applies MeasOffsetState to the offset field; InitPropertyState sets it back to true.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => MeasOffset, MeasOffsetState);
        }

        public override void InitPropertyState()
        {
            MeasOffsetState = true;
        }

        public void LoadSettings()
        {

        }

        public void LoadInstrumentInfo()
        {
            MeasOffset = ExString.ToDouble(VisaLtev2x.GetMeasOffset());
        }
    }
}
