/*
 * Wraps three commands as Mode, Delay and Level properties. The class is not a branch itself, so
 * each command is bound directly to the parent passed in and no header of its own is added.
 * Getters and setters only forward to those commands.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The capture trigger of the active segment (TRIG, TDEL and TLEV stand directly under S/RW).
    /// </summary>
    public class TriggerConfig
    {
        private EnumParamCommand<SegmentTrigger> modeCommand;
        private ValueParamCommand<double> delayCommand;
        private ValueParamCommand<double> levelCommand;

        internal TriggerConfig(IRemoteCommandBranch remoteCommandBranchParent)
        {
            // Only the IMMEDIATE and LEVEL tokens are mapped, so these two are the only modes this
            // property can carry.
            this.modeCommand = new EnumParamCommand<SegmentTrigger>(remoteCommandBranchParent, "TRIG")
                .Map("IMMEDIATE", SegmentTrigger.Immediate)
                .Map("LEVEL", SegmentTrigger.Level);
            // Delay and level are plain doubles passed through unchanged. No unit or range is
            // applied on this side.
            this.delayCommand = new ValueParamCommand<double>(remoteCommandBranchParent, "TDEL");
            this.levelCommand = new ValueParamCommand<double>(remoteCommandBranchParent, "TLEV");
        }

        public SegmentTrigger Mode
        {
            get { return this.modeCommand.GetValue(); }
            set { this.modeCommand.SetValue(value); }
        }

        public double Delay
        {
            get { return this.delayCommand.GetValue(); }
            set { this.delayCommand.SetValue(value); }
        }

        public double Level
        {
            get { return this.levelCommand.GetValue(); }
            set { this.levelCommand.SetValue(value); }
        }
    }
}
