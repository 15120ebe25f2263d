/*
 * Turns one Bluetooth 20 dB bandwidth result into two display strings for a bound view: the
 * bandwidth and its pass/fail verdict. UpdateResults sets both strings. Each setter raises a
 * property change, so the view refreshes after every update.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [ReNaming(DisplayedText = "Numeric Results")]
    public class BtBr20dBBandwidthDropDownResults : BindableObject
    {
        public void UpdateResults(BtBr20dBBandwidthResult results)
        {
            // Spectrum20dBBandwidth is scaled from Hz to MHz and kept to three decimals, so
            // 1.0234e6 becomes "1.023".
            this.BandwidthMHz = (results.Spectrum20dBBandwidth * 1e-6).ToString("F3");

            // A false limit flag always shows Fail; the code has only these two outcomes.
            if (results.Spectrum20dBBandwidthLimitPass)
                this.ResultPassFail = "Pass";
            else
                this.ResultPassFail = "Fail";
        }

        [ReNaming(DisplayedText = "20dB Bandwidth")]
        [NumericResult(unitsName:"MHz")]
        public string BandwidthMHz
        {
            get => bandwidthMHz;
            // Only this assembly can set the value. The setter raises the change event even when
            // the string is unchanged.
            internal set
            {
                bandwidthMHz = value;
                OnPropertyChanged(() => this.BandwidthMHz);
            }
        }

        [ReNaming(DisplayedText = "20dB Bandwidth Result")]
        public string ResultPassFail
        {
            get => resultPassFail;
            internal set
            {
                resultPassFail = value;
                OnPropertyChanged(() => this.ResultPassFail);
            }
        }

        /// <summary>
        /// Both results show "----" until the first UpdateResults call.
        /// </summary>
        private string bandwidthMHz = "----";
        private string resultPassFail = "----";
    }
}
