/*
 * Wraps a single WlanHeaderAnalysisMeas viewer in a "Header Analysis" configuration group. The
 * incoming measurement is cast with as, so a measurement of another type reaches the viewer as
 * null.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class Wlan80211axHeaderAnalysis : BaseTestConfiguration
    {
        #region Private Members
        private WlanHeaderAnalysisMeasurement headerAnalysis;

        private WlanHeaderAnalysisMeas wlanHeaderAnalysis;
        #endregion

        #region Constructor
        public Wlan80211axHeaderAnalysis(Mt8870x.Functions.Srw.ISegmentMeasurement headerAnalysisMeasurement)
            : base("Header Analysis")
        {
            this.headerAnalysis = headerAnalysisMeasurement as WlanHeaderAnalysisMeasurement;

            this.wlanHeaderAnalysis = new WlanHeaderAnalysisMeas(this.headerAnalysis);
            Add(this.wlanHeaderAnalysis);
        }

        #endregion
    }
}
