/*
 * Shows a fixed help text for an InternalHelpContext in a label padded by 10 pixels that fills the
 * panel, and the panel fills whatever container it is added to.
 */
using System;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// The Manager's own help panel: a fixed text for each <see cref="InternalHelpContext"/>.
    /// </summary>
    public class HelpPanel : UserControl
    {
        private Label informationLabel;

        public HelpPanel(InternalHelpContext context)
        {
            this.informationLabel = new Label();
            this.informationLabel.Dock = DockStyle.Fill;
            this.informationLabel.Padding = new Padding(10);
            // The text is set only here, so a panel keeps showing the context it was built for.
            this.informationLabel.Text = GetText(context);
            this.Controls.Add(this.informationLabel);
            this.Dock = DockStyle.Fill;
            this.Name = "HelpPanel";
        }

        private static string GetText(InternalHelpContext context)
        {
            switch (context)
            {
                case InternalHelpContext.NoInstrumentsFound:
                    // Two Environment.NewLine calls in a row leave a blank line between
                    // paragraphs.
                    return "CombiView was unable to find any test instruments." + Environment.NewLine + Environment.NewLine +
                           "Check that the test instrument is powered on and that it is connected to the PC by Ethernet or GPIB." + Environment.NewLine + Environment.NewLine +
                           "Click the Refresh button to update the displayed information." + Environment.NewLine + Environment.NewLine +
                           "To run CombiView in simulation mode click Tools > Simulation Mode.";
                case InternalHelpContext.GeneralTab:
                // GeneralTab and any value outside the enum, such as a cast integer, get the
                // general text, so GetText never returns null.
                default:
                    return "Select an instrument to see its information, and double-click an applet to start it." + Environment.NewLine + Environment.NewLine +
                           "Each instrument lists the installed applets that support it. Click the Refresh button after connecting an instrument or installing an applet.";
            }
        }
    }
}
