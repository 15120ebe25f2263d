namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.Windows.Forms;
    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.Instrument;
    using System.Text;

    /// <summary>
    /// Class for business logic applet node, derived from AppletNode
    /// </summary>
    internal class ShortRangeWirelessAppletNode : AppletNode
    {
        private StringBuilder helpText;

        /// <summary>
        ///  Initializes a new instance of the ShortRangeWirelessAppletNode class.
        /// </summary>
        /// <param name="parentAppletInfo">Reference to the Applet Info of the parent</param>
        internal ShortRangeWirelessAppletNode(AppletInformation parentAppletInfo)
            : base(string.Format("Short Range Wireless (Ver:{0})", parentAppletInfo.Version), new Guid("C09C6A41-C50D-47D0-8234-B4F560108A22"), parentAppletInfo)
        {
            // The Bluetooth/WLAN node is registered as a child part of this node.
            AddAppletPart(new BluetoothWlanAppletNode(parentAppletInfo));
            
            // The help text is built once per node. The two AppendLine calls end the intro
            // sentence and leave a blank line before the list, and the list prints in this order.
            helpText = new StringBuilder("The SRW Applet provides tools for testing short range wireless interfaces implementing the following standards (option-dependent):");
            helpText.AppendLine();
            helpText.AppendLine();
            helpText.AppendLine("IEEE 802.11b");
            helpText.AppendLine("IEEE 802.11g");
            helpText.AppendLine("IEEE 802.11a");
            helpText.AppendLine("IEEE 802.11n");
            helpText.AppendLine("IEEE 802.11ac");
            helpText.AppendLine("IEEE 802.11ax");
            helpText.AppendLine("IEEE 802.11be");
            helpText.AppendLine("IEEE 802.11p");
            helpText.AppendLine("Bluetooth Standard Rate");
            helpText.AppendLine("Bluetooth Enhanced Data Rate");
            helpText.AppendLine("Bluetooth Low Energy");
        }

        /// <summary>
        /// Gets the helper UI.
        /// </summary>
        /// <param name="instrument">Identity of the instrument</param>
        /// <returns>Helper control, such as the GUI showing the sidebar for a MT8870</returns>
        public override UserControl GetHelper(Identity instrument)
        {
            // Each call creates a new panel from the same text.
            return new HelpPanel(helpText.ToString());
        }
    }
}
