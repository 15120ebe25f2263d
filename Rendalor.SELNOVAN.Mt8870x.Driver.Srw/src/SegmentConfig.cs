/*
 * Exposes the SEGM branch as typed members. Every member forwards to one command object that the
 * constructor creates once and binds to a header under this branch, so nothing is cached here and
 * each read or write goes through that object. The segment list is edited only with the Append,
 * Remove and Clear methods. Active, State and Port are get/set properties, while the TrueMimo and
 * AutoId groups are handed out as objects for further configuration.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> CONFIGURE -> SEGMENT: the segment list and the active segment
    /// </summary>
    public class SegmentConfig : RemoteCommandBranch
    {
        private ValueParamCommand<int> numberOfSegmentsCommand;
        private ValueParamCommand<int> activeCommand;
        private StateCommand stateCommand;
        private EnumParamCommand<TestPort> portCommand;
        private SegmentTrueMimo trueMimo;
        private AutoIdCommandGroup autoId;
        private AppendCommand appendCommand;
        private RemoveCommand removeCommand;
        private ClearCommand clearCommand;

        /// <summary>
        /// Builds every child command with this branch as parent, so each header sits under SEGM.
        /// The children live as long as this object.
        /// </summary>
        internal SegmentConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SEGM")
        {
            this.numberOfSegmentsCommand = new ValueParamCommand<int>(this, "NUMB");
            this.activeCommand = new ValueParamCommand<int>(this, "ACT");
            this.stateCommand = new StateCommand(this);
            // The port command needs its token table filled before use, so it comes from the
            // PortCommand helper rather than a bare constructor.
            this.portCommand = PortCommand(this);
            this.trueMimo = new SegmentTrueMimo(this);
            this.autoId = new AutoIdCommandGroup(this);
            this.appendCommand = new AppendCommand(this);
            this.removeCommand = new RemoveCommand(this);
            this.clearCommand = new ClearCommand(this);
        }

        /// <summary>
        /// Only a getter is defined, so the count can be read here but never written. To change the
        /// list, use Append, Remove or Clear.
        /// </summary>
        public int NumberOfSegments
        {
            get { return this.numberOfSegmentsCommand.GetValue(); }
        }

        public int Active
        {
            get { return this.activeCommand.GetValue(); }
            set { this.activeCommand.SetValue(value); }
        }

        public bool State
        {
            get { return this.stateCommand.GetValue(); }
            set { this.stateCommand.SetValue(value); }
        }

        public TestPort Port
        {
            get { return this.portCommand.GetValue(); }
            set { this.portCommand.SetValue(value); }
        }

        public SegmentTrueMimo TrueMimo
        {
            get { return this.trueMimo; }
        }

        public AutoIdCommandGroup AutoId
        {
            get { return this.autoId; }
        }

        /// <summary>
        /// Appends a segment of the given standard to the end of the list.
        /// </summary>
        public void Append(WirelessStandard standard)
        {
            // The standard goes to the append command as given. No check against the current
            // segment count is made here.
            this.appendCommand.SetValue(standard);
        }

        /// <summary>
        /// Removes the segment with the given (1-based) number.
        /// </summary>
        public void Remove(int segmentNumber)
        {
            // No range check is made here. The number reaches the remove command unchanged, so 0
            // or a number past the end is not caught on this side.
            this.removeCommand.SetValue(segmentNumber);
        }

        /// <summary>
        /// Removes all segments.
        /// </summary>
        public void Clear()
        {
            this.clearCommand.Execute();
        }

        /// <summary>
        /// The test port tokens PORT1 to PORT12.
        /// </summary>
        private static EnumParamCommand<TestPort> PortCommand(IRemoteCommandBranch parent)
        {
            var command = new EnumParamCommand<TestPort>(parent, "PORT");
            // Every integer from PortOne's value up to PortTwelve's is cast and mapped, whether or
            // not it names a member. A value n gets the token PORT followed by n+1, so n = 0 gives
            // PORT1 and n = 11 gives PORT12.
            for (int port = (int)TestPort.PortOne; port <= (int)TestPort.PortTwelve; port++)
            {
                command.Map("PORT" + (port + 1), (TestPort)port);
            }
            return command;
        }
    }
}
