/*
 * Base panel for VSG screens. It sets the VISA resource name and enables Apply again.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI
{
    public class VsgPanel : BasePanelNoCapture
    {
        public VsgPanel(string panelName)
            : base(panelName)
        {
            VisaSrcName = AppletConf.VisaSrcName;
            CanApplySettings = true;
        }

        /// <summary>
        /// Formats a double, giving "NaN" for NaN and the current culture's ToString text for any
        /// other value.
        /// </summary>
        private string _D2s(double d)
        {
            if (!Double.NaN.Equals(d))
                return d.ToString();
            return "NaN";
        }
    }
}
