using Rendalor.SELNOVAN.Instrument;
using visa32cs;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The MT8870x driver with the short range wireless (SRW) command trees: CONF, FETC, INIT, ABOR, STAT and the VSG
    /// (SOUR:GPRF:GEN).
    /// </summary>
    public class Mt8870xSrw : Mt8870x
    {
        private ConfigureSrw config;
        private FetchSrw fetch;
        private InitiateSrw initiate;
        private AbortSrw abort;
        private StatusSrw status;
        private Vsg vsg;

        /// <summary>
        /// Creates the SRW driver on an open session for the instrument module named by the identity.
        /// </summary>
        public static Mt8870xSrw Create(visa32 session, Identity identity)
        {
            return new Mt8870xSrw(session, identity);
        }

        protected Mt8870xSrw(visa32 session, Identity identity)
            : base(session)
        {
            this.Identity = identity;
            this.config = AddRoot(new ConfigureSrw(session));
            this.fetch = AddRoot(new FetchSrw(session));
            this.initiate = AddRoot(new InitiateSrw(session));
            this.abort = AddRoot(new AbortSrw(session));
            this.status = AddRoot(new StatusSrw(session));
            this.vsg = AddRoot(new Vsg(session));
        }

        /// <summary>
        /// CONF commands
        /// </summary>
        public ConfigureSrw Config
        {
            get { return this.config; }
        }

        /// <summary>
        /// FETC queries
        /// </summary>
        public FetchSrw Fetch
        {
            get { return this.fetch; }
        }

        /// <summary>
        /// INIT commands
        /// </summary>
        public new InitiateSrw Initiate
        {
            get { return this.initiate; }
        }

        /// <summary>
        /// ABOR commands
        /// </summary>
        public new AbortSrw Abort
        {
            get { return this.abort; }
        }

        /// <summary>
        /// STAT queries
        /// </summary>
        public new StatusSrw Status
        {
            get { return this.status; }
        }

        /// <summary>
        /// The vector signal generator (SOUR:GPRF:GEN)
        /// </summary>
        public Vsg Vsg
        {
            get { return this.vsg; }
        }
    }

    /// <summary>
    /// CONF root of the SRW commands
    /// </summary>
    public class ConfigureSrw : RemoteCommandRoot
    {
        private SRWirelessConfig srwireless;

        internal ConfigureSrw(visa32 session)
            : base(session, "CONF")
        {
            this.srwireless = new SRWirelessConfig(this);
        }

        public SRWirelessConfig SRWireless
        {
            get { return this.srwireless; }
        }
    }

    /// <summary>
    /// FETC root of the SRW queries
    /// </summary>
    public class FetchSrw : RemoteCommandRoot
    {
        private SRWirelessFetch srwireless;

        internal FetchSrw(visa32 session)
            : base(session, "FETC")
        {
            this.srwireless = new SRWirelessFetch(this);
        }

        public SRWirelessFetch SRWireless
        {
            get { return this.srwireless; }
        }
    }

    /// <summary>
    /// INIT commands for SRW: start a capture, or start one with automatic level setting first.
    /// </summary>
    public class InitiateSrw : Initiate
    {
        private SRWCommand srwCommand;
        private SRWAutoLevelCommand srwAutoLevelCommand;

        internal InitiateSrw(visa32 session)
            : base(session)
        {
            this.srwCommand = new SRWCommand(this);
            this.srwAutoLevelCommand = new SRWAutoLevelCommand(this);
        }

        public void ShortRangeWireless()
        {
            this.srwCommand.Execute();
        }

        public void ShortRangeWirelessAutoLevel()
        {
            this.srwAutoLevelCommand.Execute();
        }
    }

    internal class SRWAutoLevelCommand : RemoteAsyncExecuteCommand
    {
        internal SRWAutoLevelCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "SRW:ALEV")
        {
        }
    }
}
