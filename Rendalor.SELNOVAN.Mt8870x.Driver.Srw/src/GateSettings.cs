/*
 * Wraps the five commands of one gate and turns them into properties. Nothing is cached, so each
 * get and set goes through the matching command object. GateEnabledCommand shows how such a
 * command carries the gate number, adding it both to the set text and to the query text.
 * GateStatusQuery reads the "ALL" node under its parent into one GateStatus.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The settings of one of the eight gates of the active segment. Every command names the gate number as its first
    /// parameter, for example "CONF:SRW:GATE:STAR 2,0.0001".
    /// </summary>
    public class GateSettings
    {
        private GateTypeCommand gateTypeCommand;
        private GateStartCommand gateStartCommand;
        private GateStopCommand gateStopCommand;
        private GateWidthCommand gateWidthCommand;
        private GateEnabledCommand gateEnabledCommand;

        /// <summary>
        /// All five commands share the same parent branch and gate number, so they address the same
        /// gate. The number is stored as given, with no check against the 1 to 8 range.
        /// </summary>
        internal GateSettings(IRemoteCommandBranch remoteCommandBranchParent, int gateNumber)
        {
            this.GateNumber = gateNumber;
            this.gateTypeCommand = new GateTypeCommand(remoteCommandBranchParent, gateNumber);
            this.gateStartCommand = new GateStartCommand(remoteCommandBranchParent, gateNumber);
            this.gateStopCommand = new GateStopCommand(remoteCommandBranchParent, gateNumber);
            this.gateWidthCommand = new GateWidthCommand(remoteCommandBranchParent, gateNumber);
            this.gateEnabledCommand = new GateEnabledCommand(remoteCommandBranchParent, gateNumber);
        }

        /// <summary>
        /// The gate number, 1 to 8.
        /// </summary>
        public int GateNumber { get; private set; }

        public SegmentGateType GateType
        {
            get { return this.gateTypeCommand.GetValue(); }
            set { this.gateTypeCommand.SetValue(value); }
        }

        /// <summary>
        /// The gate start, in seconds.
        /// </summary>
        public double Start
        {
            get { return this.gateStartCommand.GetValue(); }
            set { this.gateStartCommand.SetValue(value); }
        }

        /// <summary>
        /// The gate stop, in seconds.
        /// </summary>
        public double Stop
        {
            get { return this.gateStopCommand.GetValue(); }
            set { this.gateStopCommand.SetValue(value); }
        }

        /// <summary>
        /// The gate width, in seconds.
        /// </summary>
        public double Width
        {
            get { return this.gateWidthCommand.GetValue(); }
            set { this.gateWidthCommand.SetValue(value); }
        }

        public bool Enabled
        {
            get { return this.gateEnabledCommand.GetValue(); }
            set { this.gateEnabledCommand.SetValue(value); }
        }
    }

    internal class GateEnabledCommand : RemoteBoolParamCommand
    {
        private int gateNumber;

        internal GateEnabledCommand(IRemoteCommandBranch remoteCommandBranchParent, int gateNumber)
            : base(remoteCommandBranchParent, "ENAB")
        {
            this.gateNumber = gateNumber;
        }

        /// <summary>
        /// Puts the gate number between the first placeholder and the value placeholder, so for
        /// gate 3 the format becomes ":{0} 3,{1}" before the base class fills it in.
        /// </summary>
        protected override string CreateCommandString(params bool[] parameters)
        {
            return base.CreateCommandString(":{0} " + this.gateNumber + ",{1}", parameters);
        }

        /// <summary>
        /// The query carries the gate number as its parameter, for example ":ENAB? 3" for gate 3,
        /// formatted with the invariant culture.
        /// </summary>
        protected override bool GetAndParseResponse()
        {
            return base.GetAndParseResponse(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":{0}? {1}", this.CommandName, this.gateNumber));
        }
    }

    /// <summary>
    /// Takes no gate number and adds no formatting; only the node name "ALL" and the GateStatus
    /// result type are set here.
    /// </summary>
    internal class GateStatusQuery : RemoteQueryCommand<GateStatus>
    {
        internal GateStatusQuery(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "ALL")
        {
        }
    }
}
