#region Using Directives

using System.Windows.Forms;

#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    ///     A static generic help panel for choose applet panels.
    /// </summary>
    public partial class HelpPanel : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the HelpPanel class.
        /// </summary>
        /// <param name="helpMessage">Help message. Supports new line characters.</param>
        public HelpPanel(string helpMessage)
        {
            // The designer must build the label before its text can be set; the label centres the
            // message in both directions, so line breaks show as separate centred lines.
            InitializeComponent();
            helpPanelLabel.Text = helpMessage;
        }
    }
}
