/*
 * Exposes the RFS branch of the generator as level, frequency and DM polarity properties. Each one
 * forwards reads and writes to a command created once under this branch. Nothing is stored in the
 * object itself.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The RF output settings of the VSG (RFS).
    /// </summary>
    public class VsgRfSettings : RemoteCommandBranch
    {
        private VsgLevelCommand levelCommand;
        private ValueParamCommand<double> frequencyCommand;
        private EnumParamCommand<VsgDmPolarity> dmPolarityCommand;

        internal VsgRfSettings(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "RFS")
        {
            // The level uses its own command type instead of a plain value command. The frequency
            // is a double passed through as given.
            this.levelCommand = new VsgLevelCommand(this);
            this.frequencyCommand = new ValueParamCommand<double>(this, "FREQ");
            // The two-level DM:POL header carries only the NORMAL and INVERT tokens.
            this.dmPolarityCommand = new EnumParamCommand<VsgDmPolarity>(this, "DM:POL")
                .Map("NORMAL", VsgDmPolarity.Normal)
                .Map("INVERT", VsgDmPolarity.Invert);
        }

        /// <summary>
        /// The output level, in dBm.
        /// </summary>
        public double Level
        {
            get { return this.levelCommand.GetValue(); }
            set { this.levelCommand.SetValue(value); }
        }

        /// <summary>
        /// The output frequency, in Hz.
        /// </summary>
        public double Frequency
        {
            get { return this.frequencyCommand.GetValue(); }
            set { this.frequencyCommand.SetValue(value); }
        }

        public VsgDmPolarity DmPolarity
        {
            get { return this.dmPolarityCommand.GetValue(); }
            set { this.dmPolarityCommand.SetValue(value); }
        }
    }
}
