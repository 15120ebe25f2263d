/*
 * Forms the root of the generator's command tree. It hands the VISA session and the SOUR:GPRF:GEN
 * prefix to its base, then builds the ARB, RF settings and sequence branches and its own mode,
 * output state and baseband commands with itself as parent. Callers reach everything through the
 * properties, which return the same child objects each time or forward reads and writes to a
 * command.
 */
using visa32cs;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The vector signal generator: SOUR:GPRF:GEN
    /// </summary>
    public class Vsg : RemoteCommandRoot
    {
        private VsgArb arb;
        private VsgRfSettings rfSettings;
        private VsgSequence sequence;
        private EnumParamCommand<VsgMode> modeCommand;
        private StateCommand enabledCommand;
        private VsgBaseBandModeCommand baseBandModeCommand;

        /// <summary>
        /// Internal, so only code in this assembly can create one. The session goes to the base
        /// root together with the prefix, and every child receives this root as its parent.
        /// </summary>
        internal Vsg(visa32 session)
            : base(session, "SOUR:GPRF:GEN")
        {
            this.arb = new VsgArb(this);
            this.rfSettings = new VsgRfSettings(this);
            this.sequence = new VsgSequence(this);
            // FGEN is the token for FileGeneration. Only these four modes are mapped.
            this.modeCommand = new EnumParamCommand<VsgMode>(this, "MODE")
                .Map("NORMAL", VsgMode.Normal)
                .Map("SEQUENCE", VsgMode.Sequence)
                .Map("FGEN", VsgMode.FileGeneration)
                .Map("IDLE", VsgMode.Idle);
            this.enabledCommand = new StateCommand(this);
            // The baseband mode has its own command type rather than a mapped enum command.
            this.baseBandModeCommand = new VsgBaseBandModeCommand(this);
        }

        public VsgArb Arb
        {
            get { return this.arb; }
        }

        public VsgRfSettings RfSettings
        {
            get { return this.rfSettings; }
        }

        public VsgSequence Sequence
        {
            get { return this.sequence; }
        }

        public VsgMode Mode
        {
            get { return this.modeCommand.GetValue(); }
            set { this.modeCommand.SetValue(value); }
        }

        /// <summary>
        /// Whether the VSG output is on (STAT).
        /// </summary>
        public bool Enabled
        {
            get { return this.enabledCommand.GetValue(); }
            set { this.enabledCommand.SetValue(value); }
        }

        public VsgBaseBandMode BaseBandMode
        {
            get { return this.baseBandModeCommand.GetValue(); }
            set { this.baseBandModeCommand.SetValue(value); }
        }
    }
}
