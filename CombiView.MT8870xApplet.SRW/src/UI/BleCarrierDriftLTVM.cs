/*
 * Builds a flat list of limit tree nodes, one for each BLE packet-type limit, and gives each a
 * label. B1LE and B2LE limits share a combined label that starts with the B1LE text and is
 * extended by whichever of the B2LE and BLR options is on. BLR limits are tagged S8. The
 * constructor stores both option flags before handing CreateLimitsTree to InitializeTree, and the
 * node whose packet type equals InitialBlePacketType starts selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class BleCarrierDriftLTVM : LimitsTreeViewModel
    {
        private bool b2leOptionOn;
        private bool blrOptionOn;

        public BleCarrierDriftLTVM(ConfigLimitsAll limits, bool b2leOptionOn, bool blrOptionOn)
            : base(limits)
        {
            this.b2leOptionOn = b2leOptionOn;
            this.blrOptionOn = blrOptionOn;

            // Both option flags are assigned above because CreateLimitsTree reads them when it
            // builds the labels.
            InitializeTree(CreateLimitsTree);
        }

        #region Overrides of LimitsTreeViewModel

        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            StringBuilder displayText;

            // The foreach casts each limit to ConfigLimitsStdBlePacketType, so an element of any
            // other type throws InvalidCastException.
            foreach (ConfigLimitsStdBlePacketType limit in Limits)
            {
                displayText = null;

                switch (limit.PacketType)
                {
                    case BlePacketType.B1LE:
                    case BlePacketType.B2LE:
                        // B1LE and B2LE limits get the same text, so if both are present the tree
                        // shows two nodes with identical labels.
                        displayText = new StringBuilder(GetDisplayTextForBlePacketType(BlePacketType.B1LE));

                        // Example with T1, T2 and TR as the type texts: both options on gives "T1,
                        // T2 & TR (S2)"; only B2LE gives "T1 & T2"; only BLR gives "T1 & TR (S2)";
                        // neither gives "T1".
                        if (b2leOptionOn || blrOptionOn)
                        {
                            if (b2leOptionOn && blrOptionOn)
                                displayText.Append(", ");
                            else
                                displayText.Append(" & ");

                            if (b2leOptionOn)
                            {
                                displayText.Append(GetDisplayTextForBlePacketType(BlePacketType.B2LE));

                                if (blrOptionOn)
                                    displayText.Append(" & ");
                            }

                            if (blrOptionOn)
                            {
                                displayText.Append(GetDisplayTextForBlePacketType(BlePacketType.BLR));
                                displayText.Append(" (S2)");
                            }
                        }
                        break;
                    case BlePacketType.BLR:
                        displayText = new StringBuilder(GetDisplayTextForBlePacketType(limit.PacketType));
                        displayText.Append(" (S8)");
                        break;
                    default:
                        displayText = new StringBuilder(GetDisplayTextForBlePacketType(limit.PacketType));
                        break;
                }

                // Selection compares the limit's own packet type, so with B2LE as the initial type
                // only the B2LE node is selected, even though it shares its label with B1LE.
                var item = new LimitViewModel(displayText.ToString(), limit) { IsSelected = (limit.PacketType == InitialBlePacketType) };
                rootNodes.Add(item);
            }
        }
        #endregion
    }
}
