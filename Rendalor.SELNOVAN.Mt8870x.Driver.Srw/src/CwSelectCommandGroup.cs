/*
 * Groups the three measurement switches of the CW branch, power, frequency and spectrum, each a
 * boolean command that is a child of this branch. The constructor builds all three once, and the
 * group keeps them for its lifetime. Each public property holds no state of its own: reads go to
 * GetValue and writes go to SetValue on its command. Every access therefore passes through the
 * command object rather than a cached field. The file also defines FrequencySelectCommand for the
 * FREQ mnemonic.
 */
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class CwSelectCommandGroup : RemoteCommandBranch
    {       
        #region Fields

        private PowerSelectCommand powerSelectCommand;

        private FrequencySelectCommand frequencySelectCommand;
        private SpectrumSelectCommand spectrumSelectCommand;
        #endregion

        #region Constructor

        /// <summary>
        /// Each child gets this instance as its parent branch, which is how the POWER, FREQ and
        /// SPEC switches end up beneath the CW mnemonic.
        /// </summary>
        internal CwSelectCommandGroup(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "CW")
        {
            this.powerSelectCommand = new PowerSelectCommand(this);
            this.frequencySelectCommand = new FrequencySelectCommand(this);
            this.spectrumSelectCommand = new SpectrumSelectCommand(this);            
        }

        #endregion

        /// <summary>
        /// Enables or disables power measurements in CW mode.
        /// </summary>
        public Boolean Power
        {
            get
            {
                return this.powerSelectCommand.GetValue();
            }
            set
            {
                this.powerSelectCommand.SetValue(value);
            }
        }

        /// <summary>
        /// Enables or disables frequency measurements in CW mode.
        /// </summary>
        public Boolean Frequency
        {
            get
            {
                return this.frequencySelectCommand.GetValue();
            }
            set
            {
                this.frequencySelectCommand.SetValue(value);
            }
        }

        /// <summary>
        /// Enables or disables spectrum measurements in CW mode.
        /// </summary>
        public Boolean Spectrum
        {
            get
            {
                return this.spectrumSelectCommand.GetValue();
            }
            set
            {
                this.spectrumSelectCommand.SetValue(value);
            }
        }
    }

    /// <summary>
    /// Boolean command for the FREQ mnemonic, used as the Frequency switch of the CW group.
    /// </summary>
    internal class FrequencySelectCommand : RemoteBoolParamCommand
    {
        internal FrequencySelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "FREQ")
        {
        }
    }
}
