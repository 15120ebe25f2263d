/*
 * Concrete master analysis, bound by its Mapping attribute to the concurrent 80+80 MIMO master
 * segment and given a fixed display name. It lists its slaves, sorted by segment number, as linked
 * settings and exposes the inherited 80+80 settings publicly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(WlanConcurrent80_80TMimoMasterSegment))]
    public class WlanConcurrent80_80TMimoMasterAnalysis : Wlan80_80TMimoMasterAnalysis
    {
        public WlanConcurrent80_80TMimoMasterAnalysis(WlanConcurrent80_80TMimoMasterSegment wlanConcurrent80_80TMimoMasterSegment)
            : base("WLAN Con 80+80 MIMO True (P)", wlanConcurrent80_80TMimoMasterSegment)
        {
        }

        [DoNotDisplay]
        public override ReadOnlyCollection<IAnalysisSettings> LinkedSettings
        {
            get
            {
                List<IAnalysisSettings> settings = new List<IAnalysisSettings>();
                foreach (Wlan80_80TMimoSlaveAnalysis m in this.Slaves)
                {
                    settings.Add(m);
                }
                // Sorts by each slave's capture segment number, so slaves numbered 3, 1, 2 are
                // listed as 1, 2, 3; a new list is built on every read.
                settings = settings.OrderBy(s => ((s as Wlan80_80Analysis).Segment as CaptureSegment).SegmentNumber).ToList();
                return new ReadOnlyCollection<IAnalysisSettings>(settings);
            }
        }

        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            get
            {
                return base.Wlan80_80Settings;
            }
        }

        /// <summary>
        /// Adds nothing to the inherited handler setup or removal.
        /// </summary>
        protected override void ConfigureEventHandlers()
        {
            base.ConfigureEventHandlers();
        }

        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();
        }
    }
}
