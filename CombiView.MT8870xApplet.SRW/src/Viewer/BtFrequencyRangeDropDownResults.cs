/*
 * Presents the low and high edge frequencies of a Bluetooth frequency range result as strings for
 * a bound view, each with its own pass/fail verdict. UpdateResults fills all four strings from one
 * BtFrequencyRangeResult. Each internal setter raises its own property change, so every field
 * refreshes separately.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [ReNaming(DisplayedText = "Numeric Results")]
    public class BtFrequencyRangeDropDownResults : BindableObject
    {
        public void UpdateResults(BtFrequencyRangeResult results)
        {
            // The frequencies are scaled from Hz to MHz and kept to three decimals.
            this.LowFrequencyMHz = (results.LowFrequency * 1e-6).ToString("F3");
            // Each edge is judged on its own flag. A false ResultLowFrequency with a true
            // ResultHighFrequency shows Fail for the low edge and Pass for the high edge.
            this.LowFrequencyPassFail = results.ResultLowFrequency ? "Pass" : "Fail";
            // For example, 2402.1234e6 Hz times 1e-6 gives 2402.1234, which F3 renders as
            // "2402.123". ToString uses the current culture, so the decimal separator can be a
            // comma.
            this.HighFrequencyMHz = (results.HighFrequency * 1e-6).ToString("F3");
            this.HighFrequencyPassFail = results.ResultHighFrequency ? "Pass" : "Fail";
        }

        [ReNaming(DisplayedText = "Low Frequency")]
        [NumericResult(unitsName: "MHz")]
        public string LowFrequencyMHz
        {
            get => lowFrequencyMHz;
            // Every setter notifies even when the string is unchanged, so each UpdateResults call
            // raises four change events.
            internal set
            {
                lowFrequencyMHz = value;
                OnPropertyChanged(() => this.LowFrequencyMHz);
            }
        }

        [ReNaming(DisplayedText = "Low Frequency Result")]
        public string LowFrequencyPassFail
        {
            get => lowFrequencyPassFail;
            internal set
            {
                lowFrequencyPassFail = value;
                OnPropertyChanged(() => this.LowFrequencyPassFail);
            }
        }

        [ReNaming(DisplayedText = "High Frequency")]
        [NumericResult(unitsName: "MHz")]
        public string HighFrequencyMHz
        {
            get => highFrequencyMHz;
            internal set
            {
                highFrequencyMHz = value;
                OnPropertyChanged(() => this.HighFrequencyMHz);
            }
        }

        [ReNaming(DisplayedText = "High Frequency Result")]
        public string HighFrequencyPassFail
        {
            get => highFrequencyPassFail;
            internal set
            {
                highFrequencyPassFail = value;
                OnPropertyChanged(() => this.HighFrequencyPassFail);
            }
        }

        /// <summary>
        /// All results show "----" until the first UpdateResults call.
        /// </summary>
        private string lowFrequencyMHz = "----";
        private string lowFrequencyPassFail = "----";
        private string highFrequencyMHz = "----";
        private string highFrequencyPassFail = "----";
    }
}
