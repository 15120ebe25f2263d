using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Helper class for binding the RF gate timing mode to the available options.  The enum value is
    /// shown through its description.
    /// </summary>
    public class RFGateTimingModeItem
    {
        /// <summary>
        /// Initializes a new instance of the RFGateTimingModeItem class.
        /// </summary>
        public RFGateTimingModeItem()
        {
            // Defaults to the standard mode so a parameterless item still has a valid mode.
            this.Mode = RFGateTimingMode.standard;
        }

        /// <summary>
        /// Initializes a new instance of the RFGateTimingModeItem class.
        /// </summary>
        /// <param name="mode">The mode to initialize with</param>
        public RFGateTimingModeItem(RFGateTimingMode mode)
        {
            this.Mode = mode;
        }


        /// <summary>
        /// Gets the display name of the mode
        /// </summary>
        public string DisplayName
        {
            // The description text is shown rather than the enum name.
            get { return (this.Mode.GetDescription()); }
        }

        /// <summary>
        /// Gets or sets the mode
        /// </summary>
        public RFGateTimingMode Mode { get; set; }
    }
}
