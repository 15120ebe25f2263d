/*
 * Defines two small bindable models. One is a segment carrying the AF tone number selector, which
 * notifies only on real changes. The other is an RDS result row whose single Detail column is
 * shown as a measurement value.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class ToneNumberRealation : BaseSegment
    {
        private string _AfToneNumberSelector = "";

        public ToneNumberRealation ()
            : base("Test")
        {

        }

        [DoNotDisplay]
        public string AfToneNumberSelector
        {
            get { return _AfToneNumberSelector; }
            set
            {
                // Setting the same selector text again raises no notification.
                if (!_AfToneNumberSelector.Equals(value))
                {
                    _AfToneNumberSelector = value;
                    this.OnPropertyChanged(() => AfToneNumberSelector);
                }
            }
        }
    }

    public class RdsDetailResult : BaseMeasurementResult
    {
        private const string DetailColumnName      = "Detail";
        private string _Detail;

        public RdsDetailResult(string name) : base(name) { }

        [DisplayedMeasurementResultValue(DetailColumnName)]
        public string Detail
        {
            get { return _Detail; }
            // Unlike the selector above, this notifies on every assignment, even when the value is
            // equal.
            set { _Detail = value; OnPropertyChanged(() => Detail); }
        }

        public void SetResults(string detail = "")
        {
           Detail = detail;
        }

        public void ResetAll()
        {
           // Clearing means an empty string, not null.
           SetResults("");
        }
    }

}
