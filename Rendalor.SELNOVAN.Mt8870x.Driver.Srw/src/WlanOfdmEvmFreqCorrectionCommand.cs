using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Allows manipulation of the FCOR command that enables the setting
    /// of the EVM (error vector magnitude) frequency correction method used
    /// to calculate WLAN OFDM packets.
    /// </summary>
    internal class WlanOfdmEvmFreqCorrectionCommand : RemoteEnumParamCommand<WlanOfdmEvmFreqCorrectionMode>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="WlanOfdmEvmFreqCorrectionCommand"/> class,
        /// given the specific remote command branch parent.
        /// </summary>
        /// <param name="remoteCommandParentBranch">Parent branch.</param>
        internal WlanOfdmEvmFreqCorrectionCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, 
                "FCOR")
        {
            // Each string is the token sent to and read from the instrument for that mode;
            // changing one changes the wire text, not the enum.
            this.AddEnumMapping("STF", WlanOfdmEvmFreqCorrectionMode.Stf);
            this.AddEnumMapping("LTF", WlanOfdmEvmFreqCorrectionMode.Ltf);
            this.AddEnumMapping("SIG", WlanOfdmEvmFreqCorrectionMode.Sig);
            this.AddEnumMapping("DATA", WlanOfdmEvmFreqCorrectionMode.Data);
        }
    }
}
