/*
 * Builds a flat limits tree for BLE modulation: one root node per packet-type limit, labelled
 * according to whether the BLR feature is on, with the node for the initial packet type selected.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class BleModulationLTVM : LimitsTreeViewModel
    {

        #region Private Variables
        /// <summary>
        /// Turns on the BLR packet types.
        /// </summary>
        private bool blrEnabled;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BleModulationLTVM class.
        /// </summary>
        /// <param name="limits">The limits for the segment.</param>
        /// <param name="blrEnabled">Turns on The BLR feature.</param>
        public BleModulationLTVM(ConfigLimitsAll limits, bool blrEnabled)
            : base(limits)
        {
            // Must be set before InitializeTree, because CreateLimitsTree reads it while building
            // labels.
            this.blrEnabled = blrEnabled;
            InitializeTree(CreateLimitsTree);
        }


        #endregion [Constructors]

        #region Methods

        #region Private Methods

        /// <summary>
        /// With BLR on, B1LE reads "&lt;B1LE text&gt; &amp; &lt;BLR text&gt; (S2)"; BLR always gets
        /// " (S8)"; other types keep the base text.
        /// </summary>
        private static string GetDisplayText(BlePacketType packetType, bool blrEnabled)
        {
            string displayText = LimitsTreeViewModel.GetDisplayTextForBlePacketType(packetType);
            switch (packetType)
            {
                case BlePacketType.B1LE:
                    if (blrEnabled)
                    {
                        displayText += " & " 
                            + GetDisplayTextForBlePacketType(BlePacketType.BLR)
                            + " (S2)";
                    }
                    break;

                case BlePacketType.BLR:
                    displayText += " (S8)";
                    break;
            }

            return displayText;
        }

        private void CreateLimitsTree(IList<ILimitViewModel> rootNodes)
        {
            // Every entry in Limits is treated as a ConfigLimitsStdBlePacketType; any other type
            // makes the foreach throw InvalidCastException.
            foreach (ConfigLimitsStdBlePacketType limitsType in Limits)
            {
                ConfigLimitsStdBlePacketType limit = (ConfigLimitsStdBlePacketType)limitsType;
                // The null last argument makes each node a root with no parent.
                LimitViewModel child = new LimitViewModel(GetDisplayText(limit.PacketType, blrEnabled),
                    limit,
                    null);
                // Selects only the node whose packet type matches InitialBlePacketType.
                child.IsSelected = limit.PacketType == InitialBlePacketType;
                rootNodes.Add(child);
            }
        }
        #endregion
        #endregion  // Methods
    }
}
