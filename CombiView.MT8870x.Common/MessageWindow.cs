using System.Drawing;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Modal box shown while the instrument works (waveform loading into the ARB memory, calibration).
    /// The caller shows it with ShowDialog and the worker closes it, through Invoke when it runs on
    /// another thread.
    /// </summary>
    public class MessageWindow : Form
    {
        private Label messageLabel;

        public MessageWindow()
        {
            messageLabel = new Label();
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            messageLabel.Text = "Loading waveform...";
            Controls.Add(messageLabel);

            Text = AppletConf.MbCaption;
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            // The worker may Invoke before ShowDialog runs, so the handle must exist from the start.
            CreateHandle();
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }
    }
}
