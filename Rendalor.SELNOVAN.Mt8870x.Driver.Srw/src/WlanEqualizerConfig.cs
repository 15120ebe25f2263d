/*
 * Holds the DSSS equalizer settings under an "EQU" branch: adaptation, filter tap and convergence.
 * Each property passes straight to its own command class built in the constructor. The first two
 * carry their own result types, while convergence is a plain double.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The DSSS equalizer settings
    /// </summary>
    public class WlanEqualizerConfig : RemoteCommandBranch
    {
        private WlanDsssAdptiveCommand adptiveCommand;
        private WlanDsssFilterLengthCommand filterTapCommand;
        private WlanDsssConvergenceCommand convergenceCommand;

        internal WlanEqualizerConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "EQU")
        {
            // Each command class is built with the parent only, so no command name is given here.
            this.adptiveCommand = new WlanDsssAdptiveCommand(this);
            this.filterTapCommand = new WlanDsssFilterLengthCommand(this);
            this.convergenceCommand = new WlanDsssConvergenceCommand(this);
        }

        public WlanDsssEqualizerAdptive Adptive
        {
            get { return this.adptiveCommand.GetValue(); }
            set { this.adptiveCommand.SetValue(value); }
        }

        public WlanDsssEqualizerFilterTap FilterTap
        {
            get { return this.filterTapCommand.GetValue(); }
            set { this.filterTapCommand.SetValue(value); }
        }

        public double Convergence
        {
            get { return this.convergenceCommand.GetValue(); }
            set { this.convergenceCommand.SetValue(value); }
        }
    }
}
