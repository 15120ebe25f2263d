/*
 * Wraps a Bluetooth packet type so it can be listed with a readable name taken from the enum
 * value's description.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class BluetoothPacketItem
    {
        public BluetoothPacketItem()
        {
            // Starts as btNull when no packet type is given.
            this.PacketType = BluetoothPacketType.btNull;
        }

        public BluetoothPacketItem(BluetoothPacketType packetType)
        {
            this.PacketType = packetType;
        }
        
        public string DisplayName
        {
            get
            {
                return this.PacketType.GetDescription();
            }
        }

        public BluetoothPacketType PacketType
        {
            get;
            set;
        }
    }
}
