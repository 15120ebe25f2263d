/*
 * Builds integer combo selectors for trigger level and trigger timeout.
 */
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class TriggerUtil
    {
        /// <summary>
        /// A null label falls back to the default text. The selector is created with bounds -40 and
        /// 0.
        /// </summary>
        public static SpecificAnalysisControl CreateLevelSelector(string label = null)
        {
            label = label ?? "Trigger Level(dB)";

            var levelSelector = Ar2ComboBox.CreateIntSelector(label, -40, 0);

            return levelSelector;
        }

        /// <summary>
        /// The selector is created with bounds 1 and 10.
        /// </summary>
        public static SpecificAnalysisControl CreateTimeoutSelector()
        {
            var timeoutSelector = Ar2ComboBox.CreateIntSelector("Trigger Timeout(s)", 1, 10);

            return timeoutSelector;
        }
    }
}
