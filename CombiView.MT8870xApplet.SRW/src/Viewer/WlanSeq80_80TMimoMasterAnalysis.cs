namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Mt8870x.Functions.Srw;

    using Utils;
    using Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.UI;

    /// <summary>
    /// WLAN Seq 80+80 MIMO True (P) Analysis 
    /// </summary>
    [Mapping(typeof(WlanSeq80_80TMimoMasterSegment))]
    public class WlanSeq80_80TMimoMasterAnalysis : Wlan80_80TMimoMasterAnalysis
    {
        /// <summary>
        /// WLan Seq 80_80TMimo Master Analysis Initializes a new instance of the class.
        /// </summary>
        public WlanSeq80_80TMimoMasterAnalysis(WlanSeq80_80TMimoMasterSegment wlanSeq80_80TMimoMasterSegment)
            : base("WLAN Seq 80+80 MIMO True (P)", wlanSeq80_80TMimoMasterSegment)
        {
        }

        /// <summary>Gets linked settings(master, and slaves)</summary>
        [DoNotDisplay]
        public override ReadOnlyCollection<IAnalysisSettings> LinkedSettings
        {
            get
            {
                var items = new List<IAnalysisSettings>();
                // Collects the paired master, this analysis's slaves and the paired master's
                // slaves into one list.
                items.Add(this.PairedSettings);
                foreach (var slave in this.Slaves)
                {
                    items.Add(slave);
                }
                var masterSettings = this.PairedSettings as Wlan80_80TMimoMasterAnalysis;
                // The cast result is not checked, so PairedSettings must be a
                // Wlan80_80TMimoMasterAnalysis or this throws.
                foreach (var slave in masterSettings.Slaves)
                {
                    items.Add(slave);
                }
                // sort by segment number
                items = items.OrderBy(s => ((CaptureSegment)(s as Wlan80_80Analysis).Segment).SegmentNumber).ToList();

                // Ordering by segment number gives the linked segments a fixed sequence whatever
                // order they were collected in; every entry must be a Wlan80_80Analysis whose
                // segment is a CaptureSegment.
                return new ReadOnlyCollection<IAnalysisSettings>(items);
            }
        }

        /// <summary>Gets Wlan80_80Settings from Wlan Settings model</summary>
        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            get
            {
                return this.Wlan80_80Settings;
            }
        }

        /// <summary>
        /// Configure Event Handlers.
        /// </summary>
        protected override void ConfigureEventHandlers()
		{
            base.ConfigureEventHandlers();
		}

		/// <summary>
		/// Remove Event Handlers.
		/// </summary>
		protected override void RemoveEventHandlers()
		{
            base.RemoveEventHandlers();
		} // Remove Event Handlers
    }
}
