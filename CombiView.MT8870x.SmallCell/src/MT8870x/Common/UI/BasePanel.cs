/*
 * Adds a capture system reference to the capture-free base panel for derived panels to use,
 * supplied after construction rather than through the constructor.
 */
using Rendalor.SELNOVAN.CombiView.Common.UI;
using Rendalor.SELNOVAN.CombiView.Common.Streaming;
using Rendalor.SELNOVAN.CombiView.Common.Command;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class BasePanel : BasePanelNoCapture
    {
        /// <summary>
        /// Stays null until SetCaptureSystem is called, so it is unset while constructors run.
        /// </summary>
        protected Command.CaptureSystem captureSystem;

        public BasePanel(string panelName)
            : base(panelName)
        {
        }

        public void SetCaptureSystem(Command.CaptureSystem cs)
        {
            captureSystem = cs;
        }
    }
}
