/*
 * Builds the limits tree for Bluetooth auto-ID transmit power, with one Bluetooth node and one
 * Bluetooth Low Energy node. The BLE node is either a leaf or a parent with one child per BLE
 * packet type. The constructor hands CreateLimitsTree to the base InitializeTree, which supplies
 * the root list. Limits, InitialNodeStandard and InitialBlePacketType come from the base class and
 * decide which node starts selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class BluetoothAutoIdTransmitPowerLTVM : LimitsTreeViewModel
    {
        public BluetoothAutoIdTransmitPowerLTVM(ConfigLimitsAll limits) : base(limits)
        {
            InitializeTree
            (
                CreateLimitsTree
            );
        }

        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            ConfigLimitsStd limitsRoot;

            //*****************************************************************
            // BT BR
            limitsRoot = Limits
                .Where(limit => limit.WirelessStandard == WirelessStandard.Bluetooth)
                .First();
            LimitViewModel bluetoothNode = new LimitViewModel
            (
                GetDisplayTextForStandard(WirelessStandard.Bluetooth),
                limitsRoot
            );
            bluetoothNode.IsSelected = (WirelessStandard.Bluetooth == InitialNodeStandard);
            rootNodes.Add(bluetoothNode);

            //*****************************************************************
            // BLE
            IEnumerable<ConfigLimitsStd> bleLimits = Limits
                .Where(limit => limit.WirelessStandard == WirelessStandard.BluetoothLowEnergy);

            // A single BLE entry becomes a leaf node; zero or several entries take the else
            // branch, where zero entries yield an empty expanded parent.
            if (bleLimits.Count() == 1)
            {
                // No BLE packet type.
                LimitViewModel bleNode = new LimitViewModel
                (
                    GetDisplayTextForStandard(WirelessStandard.BluetoothLowEnergy),
                    bleLimits.First()
                );
                bleNode.IsSelected = (WirelessStandard.BluetoothLowEnergy == InitialNodeStandard);
                rootNodes.Add(bleNode);
            }
            else
            {
                // BLE node contains each packet type.
                ObservableCollection<ILimitViewModel> bleChildren = new ObservableCollection<ILimitViewModel>();
                // The read-only wrapper tracks bleChildren, so children added by the loop below
                // still appear under this node.
                LimitViewModel bleNode = new LimitViewModel
                 (
                    GetDisplayTextForStandard(WirelessStandard.BluetoothLowEnergy),
                    new ReadOnlyObservableCollection<ILimitViewModel>(bleChildren)
                )
                {
                    IsExpanded = true, /* Default BLE packet types to expanded. */
                };
                // The foreach casts each BLE entry, so in this branch every entry must be a
                // ConfigLimitsStdBlePacketType.
                foreach (ConfigLimitsStdBlePacketType blePacketTypeRoot in bleLimits)
                {
                    LimitViewModel blePacketTypeNode = new LimitViewModel
                    (
                        GetDisplayTextForBLE(blePacketTypeRoot.PacketType),
                        blePacketTypeRoot,
                        bleNode
                    );
                    // A child is selected only when both the standard and the packet type match;
                    // with initial standard BLE and packet type B2LE, only the B2LE child is
                    // selected.
                    blePacketTypeNode.IsSelected = (WirelessStandard.BluetoothLowEnergy == InitialNodeStandard) &&
                        (blePacketTypeRoot.PacketType == InitialBlePacketType);
                    bleChildren.Add(blePacketTypeNode);
                }
                rootNodes.Add(bleNode);
            }
        }

        private string GetDisplayTextForBLE(BlePacketType packetType)
        {
            string displayText = null;

            // The non-CTE types and any unlisted value share one label, so B1LE and B2LE children
            // show the same text; only B1LEC and B2LEC get the CTE label.
            switch (packetType)
            {
                case BlePacketType.B1LE:
                case BlePacketType.B2LE:
                case BlePacketType.BLR:
                default:
                    displayText = "Bluetooth Low Energy";
                    break;
                case BlePacketType.B1LEC:
                case BlePacketType.B2LEC:
                    displayText = "Bluetooth Lower Energy with CTE";
                    break;
            }

            return displayText;
        }
    }
}
