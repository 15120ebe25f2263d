/*
 * Packet Transmitter segment whose single button runs the Action given to the constructor.
 */
using System;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.PacketTransmitter
{
    class SegmentPacketTransmitter : BaseSegment
    {
        public SegmentPacketTransmitter(Action exceuteFunction)
            : base("Packet Transmitter")
        {
            _ExceuteFunction = exceuteFunction;

            // ErrorMessage is assigned on the GeneralButtonCommand type, not on an instance, so
            // constructing this segment changes the text wherever that type reads it.
            GeneralButtonCommand.ErrorMessage = "Can't operate while Packet Transefer is running.";
        }

        [ReNaming(DisplayedText = "Packet Transmitter")]
        public ICommand CommandShowPacketTransmitter
        {
            get
            {
                // The lambda reads the field at click time, not when the command is built.
                return new GeneralButtonCommand(() => _ExceuteFunction());
            }
        }

        private Action _ExceuteFunction;
    }
}
