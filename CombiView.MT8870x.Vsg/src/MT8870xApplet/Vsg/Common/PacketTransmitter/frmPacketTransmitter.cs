using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.PacketTransmitter;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// The packet transmitter as the LR-WPAN and Z-Wave applets open it: the VSG applet's form,
    /// started with the frequency, level, waveform and pattern their VSG segment last set. The
    /// open window is tracked in FormPacketTransmitterInstance.
    /// </summary>
    public class frmPacketTransmitter : FormPacketTransmitter
    {
        /// <summary>Center frequency [MHz].</summary>
        public static double FormPacketCenterFreq { get; set; }

        /// <summary>Level [dBm].</summary>
        public static double FormPacketLevel { get; set; }

        public static string FormPacketWaveName { get; set; }

        public static string FormPacketPattern { get; set; }

        public static string ErrorMsgTitle { get; set; }

        public static frmPacketTransmitter FormPacketTransmitterInstance { get; set; }

        /// <summary>
        /// No other applet panel is disabled while the window is open: the applets show it modally.
        /// </summary>
        public frmPacketTransmitter()
            : base(() => { }, () => { })
        {
            this.textBoxFrequency.Text = FormPacketCenterFreq.ToString("F6");
            this.textBoxLevel.Text = FormPacketLevel.ToString();
            this.comboBoxWaveform.Text = FormPacketWaveName;
            this.comboBoxPattern.Text = FormPacketPattern;

            // Clears the tracked instance so the applet's button opens a new window next time.
            this.FormClosed += (sender, e) => FormPacketTransmitterInstance = null;
        }
    }
}
