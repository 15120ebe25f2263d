using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Standard class that handles configuration limits that are specific 
    /// to a BLE packet type.
    /// </summary>
    public class ConfigLimitsStdBlePacketType : ConfigLimitsStd
    {
        #region Fields
        /// <summary>
        /// The BLE packet type these limits apply to. It is set once in the constructor and is
        /// read-only afterwards.
        /// </summary>
        private BlePacketType packetType;
        #endregion

        #region Constructor

        /// <summary>
        /// Always bound to Bluetooth 4.0 and a 20 MHz bandwidth, so only the name and the packet
        /// type differ between instances.
        /// </summary>
        public ConfigLimitsStdBlePacketType(string name, BlePacketType packetType)
            : base(name, WirelessStandard.BluetoothLowEnergy, LimitBandwidth.TwentyMHz)
        {
            this.packetType = packetType;
        }

        #endregion

        #region Properties
        public BlePacketType PacketType { get { return packetType; } }
        #endregion
    }
}
