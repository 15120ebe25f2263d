using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.BlrOverlayGenerator
{
    /// <summary>
    /// This class is a container for the Packet Format from the BLR Overlay Generator Plugin.
    /// </summary>
    public class PacketFormat
    {
        /// <summary>
        /// The parameterless constructor leaves every property at its default, so PayloadLength and
        /// BluetoothAddress start at zero.
        /// </summary>
        public PacketFormat()
        {
        }

        /// <summary>
        /// Initializes values passed as arguments.
        /// </summary>
        /// <param name="packetType">Packet Type of the overlay.</param>
        /// <param name="payloadLength">Payload Length of the overlay packet.</param>
        /// <param name="payloadType">Payload Type of the packet.</param>
        /// <param name="codingIndicator">Coding Indicator of the overlay packet.</param>
        /// <param name="bluetoothAddr">Bluetooth Address of the overlay packet.</param>
        public PacketFormat(BlePacketType packetType, int payloadLength, BluetoothPayloadType payloadType,
            BleLRCodingScheme codingIndicator, long bluetoothAddr)
        {
            // Values are stored as given with no range checks, so a negative payload length or an
            // out-of-range address is kept unchanged.
            PacketType = packetType;
            PayloadLength = payloadLength;
            PayloadType = payloadType;
            CodingIndicator = codingIndicator;
            BluetoothAddress = bluetoothAddr;
        }

        /// <summary>
        /// Gets or sets Packet Type of the overlay.
        /// </summary>
        public BlePacketType PacketType { get; set; }

        /// <summary>
        /// Gets or sets Payload Length of the overlay packet.
        /// </summary>
        public int PayloadLength { get; set; }

        /// <summary>
        /// Gets or sets Payload Type of the packet.
        /// </summary>
        public BluetoothPayloadType PayloadType { get; set; }

        /// <summary>
        /// Gets or sets Coding Indicator of the overlay packet.
        /// </summary>
        public BleLRCodingScheme CodingIndicator { get; set; }

        /// <summary>
        /// Gets or sets Bluetooth Address of the overlay packet.
        /// </summary>
        public long BluetoothAddress { get; set; }
    }
}
