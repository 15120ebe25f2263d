/*
 * Builds the limits tree for auto-identified Bluetooth carrier drift, with one root node for
 * classic Bluetooth and one for Bluetooth Low Energy. The BLE node is a single leaf when there is
 * exactly one BLE limit; otherwise it is an expanded parent with one child per packet type. The
 * two option flags change only the child labels, merging B2LE and BLR into the B1LE label. A node
 * is selected when it matches the initial standard and, for BLE children, the initial packet type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class BluetoothAutoIdCarrierDriftLTVM : LimitsTreeViewModel
    {
        #region Private Variables

        private bool b2leOptionOn;
        private bool blrOptionOn;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BluetoothAutoIdCarrierDriftLTVM class.
        /// </summary>
        /// <param name="limits">The limits for the segment.</param>
        /// <param name="b2leOptionOn">Turns on the 'B2LE to Bluetooth Demodulation Mode' option.</param>
        /// <param name="blrOptionOn">Turns on the 'BLR to Bluetooth Demodulation Mode' option.</param>
        public BluetoothAutoIdCarrierDriftLTVM(ConfigLimitsAll limits, bool b2leOptionOn, bool blrOptionOn)
            : base(limits)
        {
            // Both flags are stored before InitializeTree because CreateLimitsTree uses them
            // through GetDisplayTextForBLE.
            this.b2leOptionOn = b2leOptionOn;
            this.blrOptionOn = blrOptionOn;
            InitializeTree(CreateLimitsTree);
        }

        #endregion [Constructors]

        #region Methods

        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {

            // First throws InvalidOperationException if Limits holds no classic Bluetooth entry.
            var classSevenLimits = Limits.First(limit =>
                limit.WirelessStandard == WirelessStandard.Bluetooth);

            LimitViewModel classSevenNode = new LimitViewModel(
                LimitsTreeViewModel.GetDisplayTextForStandard(WirelessStandard.Bluetooth),
                classSevenLimits, 
                null);

            classSevenNode.IsSelected = WirelessStandard.Bluetooth == InitialNodeStandard;
            rootNodes.Add(classSevenNode);


            // The query is deferred, so Count, First and the foreach each enumerate Limits again.
            var blePacketTypes = from limit in Limits
                                 where limit.WirelessStandard == WirelessStandard.BluetoothLowEnergy
                                 select limit;

            // Zero BLE limits also falls to the else branch, which gives an expanded parent with
            // no children.
            if (blePacketTypes.Count() == 1)
            {
                LimitViewModel bleNode = new LimitViewModel(LimitsTreeViewModel.GetDisplayTextForStandard(WirelessStandard.BluetoothLowEnergy),
                    blePacketTypes.First(),
                    null);

                bleNode.IsSelected = WirelessStandard.BluetoothLowEnergy == InitialNodeStandard;
                rootNodes.Add(bleNode);
            }
            else
            {
                ObservableCollection<ILimitViewModel> children = new ObservableCollection<ILimitViewModel>();
                // The node gets a read-only wrapper over children; children added below still
                // appear through it, because the wrapper is a view over the same collection.
                LimitViewModel bleNode = new LimitViewModel(LimitsTreeViewModel.GetDisplayTextForStandard(WirelessStandard.BluetoothLowEnergy),
                    new ReadOnlyObservableCollection<ILimitViewModel>(children),
                    null);
                bleNode.IsExpanded = true;

                foreach (ConfigLimitsStdBlePacketType limitsType in blePacketTypes)
                {
                    // Each BLE limit is treated as a ConfigLimitsStdBlePacketType; any other type
                    // throws InvalidCastException.
                    ConfigLimitsStdBlePacketType limit = (ConfigLimitsStdBlePacketType)limitsType;
                    LimitViewModel child = new LimitViewModel(this.GetDisplayTextForBLE(limit.PacketType),
                        limit,
                        bleNode);
                    // A child is selected only when the initial standard is BLE and its packet
                    // type also matches.
                    child.IsSelected = WirelessStandard.BluetoothLowEnergy == InitialNodeStandard && limit.PacketType == InitialBlePacketType;
                    children.Add(child);
                }

                rootNodes.Add(bleNode);
            }
        }

        #region Private methods
        /// <summary>
        /// B1LE and B2LE limits share one label built from B1LE's text. With both options on it
        /// reads "&lt;B1LE&gt;, &lt;B2LE&gt; &amp; &lt;BLR&gt; (S2)"; with only B2LE it reads
        /// "&lt;B1LE&gt; &amp; &lt;B2LE&gt;"; with only BLR it reads "&lt;B1LE&gt; &amp;
        /// &lt;BLR&gt; (S2)"; with neither it is just "&lt;B1LE&gt;".
        /// </summary>
        private string GetDisplayTextForBLE(BlePacketType packetType)
        {
            StringBuilder packetTypeBuilder = null;
            switch (packetType)
            {
                case BlePacketType.B1LE:
                case BlePacketType.B2LE:
                    packetTypeBuilder = new StringBuilder(GetDisplayTextForBlePacketType(BlePacketType.B1LE));
                    if (b2leOptionOn || blrOptionOn)
                    {
                        if (b2leOptionOn && blrOptionOn)
                        {
                            // A comma is used when three names follow, so the last pair is joined
                            // by the ampersand added after B2LE.
                            packetTypeBuilder.Append(", ");
                        }
                        else
                        {
                            packetTypeBuilder.Append(" & ");
                        }

                        if (b2leOptionOn)
                        {
                            packetTypeBuilder.Append(GetDisplayTextForBlePacketType(BlePacketType.B2LE));
                            if (blrOptionOn)
                            {
                                packetTypeBuilder.Append(" & ");
                            }
                        }

                        if (blrOptionOn)
                        {
                            packetTypeBuilder.Append(GetDisplayTextForBlePacketType(BlePacketType.BLR));
                            packetTypeBuilder.Append(" (S2)");
                        }
                    }
                    break;
                case BlePacketType.BLR:
                    // BLR on its own is labelled with " (S8)".
                    packetTypeBuilder = new StringBuilder(BluetoothAutoIdCarrierDriftLTVM.GetDisplayTextForBlePacketType(packetType));
                    packetTypeBuilder.Append(" (S8)");
                    break;
                case BlePacketType.B1LEC:
                default:
                    packetTypeBuilder = new StringBuilder(BluetoothAutoIdCarrierDriftLTVM.GetDisplayTextForBlePacketType(packetType));
                    break;
            }
            return packetTypeBuilder.ToString();
        }

        #endregion

        #endregion  // Methods
    }
}
