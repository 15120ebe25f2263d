/*
 * Analysis view for the slave side of a concurrent 80+80 SISO setup, mapped to the slave segment
 * type. It makes the capture settings' IP address visible. When "PairedSettings" changes, it finds
 * the sibling module whose mainframe slot number is one above the paired master's. It then copies
 * that module's address from its TCPIP resource string into the capture settings.
 */
using System.Net;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils.Mapping(typeof(Mt8870x.Functions.Srw.WlanConcurrent80_80SisoSlaveSegment))]
    public class WlanConcurrent80_80SisoSlaveAnalysis : Wlan80_80SisoAnalysis
    {
        #region Constructor

        public WlanConcurrent80_80SisoSlaveAnalysis(Mt8870x.Functions.Srw.WlanConcurrent80_80SisoSlaveSegment wlanConcurrent80_80SisoSlaveSegment) :
            base("WLAN Con 80+80 SISO (S)", wlanConcurrent80_80SisoSlaveSegment)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the inherited Wlan80_80Settings unchanged under a second property name.
        /// </summary>
        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            get
            {
                return this.Wlan80_80Settings;
            }
        }

        protected override void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The base handler runs first, so its handling of PairedSettings finishes before the
            // address is recomputed.
            base.PropertyChangedHandler(sender, e);

            switch (e.PropertyName)
            {
                case "PairedSettings":
                    this.SetExpectedIpAddress();
                    break;
                default:
                    break;
            }
        }

        protected override void ConfigureSettingsToDisplay()
        {
            base.ConfigureSettingsToDisplay();

            // This runs after the base configuration, so the IP address field is shown whatever
            // the base chose.
            this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = false;
        }

        #endregion

        #region Private Methods

        private static bool IsIpAddressNull(string ipAddress)
        {
            string[] ip = ipAddress.Split('.');
            int intValue;
            foreach(var v in ip)
            {
                if (int.TryParse(v, out intValue))
                {
                    if (intValue != 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void SetExpectedIpAddress()
        {
            // The sibling modules are reached through the Parent of this segment's instrument
            // identity.
            var identityThis = ((Mt8870x.Functions.Srw.CaptureSegment)this.Segment).Mt8870xSrw.Identity;
            var pairedSettings = this.PairedSettings as WlanConcurrent80_80SisoMasterAnalysis;

            // Without a paired master, the address is reset to all zeros.
            if (pairedSettings == null)
            {
                this.CapturePacketSegmentSettings.IpAddress = "0.0.0.0";
                return;
            }
            // The slave is expected in the slot just after the master; for example, a master in
            // slot 2 means slot 3 is searched.
            int expectedSlotNumber = pairedSettings.MainframeSlotNumber + 1;

            // No children means no slot can exist; the
            // address is left unchanged.
            if (identityThis.Parent.Children.Count == 0)
            {
                return;
            }

            // The first MU887000xIdentity with the expected slot number wins. If none matches, the
            // current address is kept.
            for (int i = 0; i < identityThis.Parent.Children.Count; i++)
            {
                if (identityThis.Parent.Children[i] is Mt8870x.Discovery.MU887000xIdentity)
                {
                    var expectedIdentity = identityThis.Parent.Children[i] as Mt8870x.Discovery.MU887000xIdentity;
                    if (expectedIdentity.MainframeSlotNumber == expectedSlotNumber)
                    {
                        this.SaveIpAddressFromResource(expectedIdentity.Resource);
                        return;
                    }
                }
            }
        }

        private void SaveIpAddressFromResource(string resource)
        {
            // When the first colon-separated field is "TCPIP", the third field is taken as the
            // address. It is stored only if IPAddress.TryParse accepts it; otherwise the setting
            // is unchanged.
            var strs = resource.Split(':');
            if (strs[0].Equals("TCPIP"))
            {
                var ipStr = strs[2];
                IPAddress ipAddress;
                if (System.Net.IPAddress.TryParse(ipStr, out ipAddress))
                {
                    this.CapturePacketSegmentSettings.IpAddress = ipStr;
                }
            }
        }

        #endregion
    }
}
