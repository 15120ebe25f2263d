/*
 * Builds the in-band emission limits tree as a flat list: one root node per packet-type limit in
 * Limits. Each node is labelled by its packet type and is preselected when it matches
 * InitialBlePacketType. In long-range mode the B1LE and B2LE labels also name BLR.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class BleInBandEmissionsLTVM : LimitsTreeViewModel
    {
        // BLR or normal BLE.
        private bool blrEnabled;

        public BleInBandEmissionsLTVM(ConfigLimitsAll limits, bool blrEnabled) :
            base(limits)
        {
            this.blrEnabled = blrEnabled;
            // The callback passed to InitializeTree reads blrEnabled, so the field must be
            // assigned first.
            this.InitializeTree(CreateLimitsTree);
        }

        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            foreach (ConfigLimitsStdBlePacketType stdLimit in Limits)
            {
                LimitViewModel displayLimit =
                    new LimitViewModel(GetDisplayText(stdLimit.PacketType, this.blrEnabled), stdLimit, null);
                displayLimit.IsSelected = (stdLimit.PacketType == InitialBlePacketType);
                rootNodes.Add(displayLimit);
            }
        }

        private static string GetDisplayText(BlePacketType packetType, bool blrEnabled)
        {
            string ret = GetDisplayTextForBlePacketType(packetType);

            switch (packetType)
            {
                case BlePacketType.B1LE:
                case BlePacketType.B2LE:
                    // Example: B1LE with BLR enabled reads as the B1LE text, then " & ", then the
                    // BLR text.
                    if (blrEnabled)
                    {
                        ret += " & " + GetDisplayTextForBlePacketType(BlePacketType.BLR);
                    }              
                    break;
            }

            return ret;
        }
    }
}
