using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.PacketTransmitter;
using BaseClass = Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.BaseAppletViewer;
using BaseApplet = Rendalor.SELNOVAN.CombiView.Applet.BaseAppletNodeInformation;
using IdentityClass = Rendalor.SELNOVAN.Instrument.Identity;
using Panel = Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI.VsgPanel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI
{
    /// <summary>
    /// VirtualVSG DLL Applet Viewer class
    /// </summary>
    internal class VsgAppletViewer : BaseClass
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">The unique identifier for the instrument to which this panel belongs</param>
        /// <param name="panel">VsgPanel that contains this viewer</param>
        public VsgAppletViewer(IdentityClass id, Panel panel, BaseApplet parentAppletInfo)
            : base(id, panel, parentAppletInfo)
        {
        }

        /// <summary>
        /// Disposing the viewer also closes the packet-transmitter window, so that window does not
        /// stay open after the viewer is gone. This runs whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The null check skips Close when GetInstance has no window to return.
            if (FormPacketTransmitter.GetInstance() != null)
            {
                FormPacketTransmitter.GetInstance().Close();
            }
        }
    }
}
