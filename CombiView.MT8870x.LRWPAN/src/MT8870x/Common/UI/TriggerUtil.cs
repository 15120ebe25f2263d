/*
 * Builds integer combo selectors for trigger settings: a level selector from -40 to 0 dB and a
 * timeout selector from 1 to 10 seconds.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class TriggerUtil
    {
        public static SpecificAnalysisControl CreateLevelSelector(string label = null)
        {
            // A null label, whether passed in or left as the default, falls back to the standard
            // text.
            label = label ?? "Trigger Level(dB)";
            SpecificAnalysisControl selector = Ar2ComboBox.CreateIntSelector(label, -40, 0);

            return selector;
        }

        public static SpecificAnalysisControl CreateTimeoutSelector()
        {
            SpecificAnalysisControl selector = Ar2ComboBox.CreateIntSelector("Trigger Timeout(s)", 1, 10);

            return selector;
        }
    }
}
