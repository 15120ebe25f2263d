/*
 * Provides the "Packet Transmitter" settings segment. Its one command opens or closes a modal
 * packet transmitter window, and it keeps a static reference to that window so a second press
 * closes the open one instead of opening another. LoadInstrumentInfo attaches the base class's
 * property-change handlers while ForciblySetting is held true.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentPacketEVM : BaseSegment
    {
        #region Property
        /// <summary>
        /// Each read of this property builds a new command. The command toggles the window: if a
        /// registered instance exists, it is closed and cleared and nothing new opens; otherwise a
        /// window is created and registered before ShowDialog blocks.
        /// </summary>
        [ReNaming(DisplayedText = "Packet Transmitter Display")]
        public ICommand btnDetectedData
        {
            get
            {
                return new GeneralButtonCommand(
                    () =>
                    {
                        if (MT8870x.Common.UI.frmPacketTransmitter.FormPacketTransmitterInstance != null)
                        {
                            MT8870x.Common.UI.frmPacketTransmitter.FormPacketTransmitterInstance.Close();
                            MT8870x.Common.UI.frmPacketTransmitter.FormPacketTransmitterInstance = null;
                            return;
                        }
                        MT8870x.Common.UI.frmPacketTransmitter frmPT_ZigBee = new MT8870x.Common.UI.frmPacketTransmitter();
                        // The instance is registered before ShowDialog, so the static reference is
                        // already set while the modal window is open.
                        MT8870x.Common.UI.frmPacketTransmitter.FormPacketTransmitterInstance = frmPT_ZigBee;
                        MT8870x.Common.UI.frmPacketTransmitter.ErrorMsgTitle = "CombiView IEEE802.15.4";
                        frmPT_ZigBee.ShowDialog();
                        // A closed dialog is not disposed by itself; disposing it puts the generator
                        // back in normal mode, as the VSG applet's window does when it closes.
                        frmPT_ZigBee.Dispose();
                    }
                );
            }
        }
        #endregion

        #region Field
        /// <summary>
        /// Raised only while LoadInstrumentInfo attaches handlers; it is false at all other times.
        /// </summary>
        public bool ForciblySetting;
        #endregion

        #region Constructor
        public SegmentPacketEVM()
            : base("Packet Transmitter")
        {
        }
        #endregion

        #region Methods
        public void LoadInstrumentInfo()
        {
            // ForciblySetting stays true for exactly the span of AddPropertyChangedHandler and is
            // lowered right after.
            ForciblySetting = true;
            AddPropertyChangedHandler();
            ForciblySetting = false;
        }

        #endregion Function
    }
}
