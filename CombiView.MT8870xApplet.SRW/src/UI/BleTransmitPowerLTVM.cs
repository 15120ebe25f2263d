using System.Collections.Generic;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// The LimitTreeViewModel class for Ble Transmit Power Limits.
    /// </summary>
    public class BleTransmitPowerLTVM : LimitsTreeViewModel
    {
        /// <summary>
        /// Initializes the BleTransmitPowerLTVM with the provided <see cref="ConfigLimitsAll"/> object
        /// </summary>
        /// <param name="limits"><see cref="ConfigLimitsAll"/> object containing the limits to for this LTVM</param>
        public BleTransmitPowerLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
            // The tree is built through the base class, which passes in the root list that
            // CreateLimitsTree fills.
            this.InitializeTree(CreateLimitsTree);
        }

        /// <summary>
        /// Creates the limits tree.
        /// </summary>
        /// <param name="rootNodes">The root nodes.</param>
        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            foreach (ConfigLimitsStdBlePacketType item in Limits)
            {
                string name = null;

                // Any packet type not listed as a CTE type, including ones added later, falls to
                // the default label. Only the two CTE types get the second label.
                switch (item.PacketType)
                {
                    case BlePacketType.B1LE:
                    case BlePacketType.B2LE:
                    case BlePacketType.BLR:
                    default:
                        name = "Bluetooth Low Energy";
                        break;

                    case BlePacketType.B1LEC:
                    case BlePacketType.B2LEC:
                        name = "Bluetooth Lower Energy with CTE";
                        break;
                }

                // Only the entry whose packet type equals InitialBlePacketType starts selected, so
                // the dialog opens on that packet type's limits.
                var viewModel = new LimitViewModel(name, item)
                    {
                        IsSelected = item.PacketType == InitialBlePacketType
                    };

                rootNodes.Add(viewModel);
            }
        }
    }
}
