/*
 * Builds shared trigger selector controls through Ar2ComboBox.CreateIntSelector: a level selector
 * with bounds -40 and 0, and a timeout selector with bounds 1 and 10.
 */
using System.ComponentModel.Composition;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class TriggerUtil
    {
        public static SpecificAnalysisControl CreateLevelSelector(string label = null)
        {
            // A null label falls back to the default level caption.
            if (label == null) 
            {
                label = "Trigger Level(dB)";
            }

            SpecificAnalysisControl sac = Ar2ComboBox.CreateIntSelector(label, -40, 0);
            return sac;
        }
        public static SpecificAnalysisControl CreateTimeoutSelector()
        {
            SpecificAnalysisControl sac = Ar2ComboBox.CreateIntSelector("Trigger Timeout(s)", 1, 10);
            return sac;
        }
    }
}
