using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Instrument;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Declares a node of a type that we don't support, but that is expected
    /// to be included as a child of the device's applet node.
    /// </summary>
    public class ReceiverAppletNode : AppletNode
    {
        /// <summary>
        /// Internal, so the node is created only within this assembly as a child of the device's
        /// applet node.
        /// </summary>
        internal ReceiverAppletNode(AppletInformation parentAppletInfo)
            : base("Receiver",
                   new Guid("{1ab11ac2-8150-440b-9d2c-c89da0cf5b6d}"),
                   "Vector Signal Generator for the SRW application",
                   parentAppletInfo,
                   false)
        {
        }

        /// <summary>
        /// Always false, so the node stays disabled for every instrument.
        /// </summary>
        public override bool Validate(Identity instrument)
        {
            return false;
        }

        public override string ValidationMessage
        {
            // This text is repeated in GetHelper, and the two must stay in sync.
            get { return "This node is disabled because receiver testing is not currently supported by the SRW applet.  Please use the VSG applet."; }
        }

        public override UserControl GetHelper(Identity instrument)
        {
            return new HelpPanel("This node is disabled because receiver testing is not currently supported by the SRW applet.  Please use the VSG applet.");
        }
    }
}
