/*
 * Builds the limits tree for Bluetooth auto-ID modulation. It adds a Bluetooth root node bound to
 * the first Bluetooth limit, then a Bluetooth Low Energy node. The BLE node is bound directly when
 * there is exactly one BLE limit. Otherwise it becomes an expanded parent with one child per BLE
 * packet-type limit. The blrEnabled flag, set in the constructor before InitializeTree, decides
 * whether the B1LE child label also names BLR S2. Initial selection comes from InitialNodeStandard
 * and InitialBlePacketType.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class BluetoothAutoIdModulationLTVM : LimitsTreeViewModel
    {
        private bool blrEnabled;

        /// <summary>
        /// Creates an instance of BluetoothAutoIdModulationLTVM.
        /// </summary>
        ///<param name="limits">Pass ConfigLimitsAllBT</param>
        ///<param name="blrEnabled">If BLR Auto ID is enabled</param>
        public BluetoothAutoIdModulationLTVM(ConfigLimitsAll limits, bool blrEnabled)
            : base(limits)
        {
            this.blrEnabled = blrEnabled;
            InitializeTree(CreateLimitsTree);
        }

        #region Overrides of LimitsTreeViewModel
        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            // First() throws InvalidOperationException when there is no Bluetooth limit. Any
            // further Bluetooth limits get no node.
            var standard = new LimitViewModel(GetDisplayTextForStandard(WirelessStandard.Bluetooth), Limits.Where((limit) => limit.WirelessStandard == WirelessStandard.Bluetooth).First())
                                                                                                          { IsSelected = (WirelessStandard.Bluetooth == InitialNodeStandard) };
            rootNodes.Add(standard);

            var bleLimits = Limits.Where((limit) => limit.WirelessStandard == WirelessStandard.BluetoothLowEnergy);
            // With zero BLE limits the else branch still runs, and it adds an expanded BLE node
            // with no children.
            if (bleLimits.Count() == 1)
            {
                var std = new LimitViewModel(GetDisplayTextForStandard(WirelessStandard.BluetoothLowEnergy), bleLimits.First()) { IsSelected = (WirelessStandard.BluetoothLowEnergy == InitialNodeStandard) };
                rootNodes.Add(std);
            }
            else
            {
                var collection = new ObservableCollection<ILimitViewModel>();
                // The parent holds a read-only view over the collection, so children added to the
                // collection afterwards appear under it. The parent itself is never marked
                // selected.
                var std = new LimitViewModel(GetDisplayTextForStandard(WirelessStandard.BluetoothLowEnergy), new ReadOnlyObservableCollection<ILimitViewModel>(collection)) { IsExpanded = true };

                foreach (ConfigLimitsStdBlePacketType limit in bleLimits)
                {
                    var packetType = new LimitViewModel(GetDisplayTextForBLE(limit.PacketType), limit, std);
                    // A child is selected only when both the standard and the packet type match
                    // the initial values.
                    packetType.IsSelected = WirelessStandard.BluetoothLowEnergy == InitialNodeStandard && limit.PacketType == InitialBlePacketType;
                    collection.Add(packetType);
                }

                rootNodes.Add(std);
            }
        }

        /// <summary>
        /// Builds a child label from the base packet-type text. For example, B1LE with blrEnabled
        /// becomes "T1 &amp; TR (S2)", BLR becomes "TR (S8)", and other types keep their plain
        /// text.
        /// </summary>
        private string GetDisplayTextForBLE(BlePacketType packetType)
        {
            string displayText = GetDisplayTextForBlePacketType(packetType);

            switch (packetType)
            {
                case BlePacketType.B1LE:
                    if (blrEnabled)
                    {
                        displayText = displayText + " & " + GetDisplayTextForBlePacketType(BlePacketType.BLR) + " (S2)";
                    }

                    break;
                case BlePacketType.BLR:
                    displayText = displayText + " (S8)";
                    break;
            }

            return displayText;
        }
        #endregion
    }
}
