using Rendalor.SELNOVAN.SRWireless.Common;
using System.Globalization;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Allows manipulation of the SMAS:ULIM command that enables setting
    /// the WLAN OFDM spectral mask limits.
    /// </summary>
    internal class WlanOfdmSpectralMaskLimitsCommand : RemoteValueParamCommand<WlanOfdmSpectralMaskLimits>
    {
        /// <summary>
        /// Initialises a new instance of the 
        /// <see cref="WlanOfdmSpectralMaskLimitsCommand"/> class,
        /// given the specific remote command branch parent.
        /// </summary>
        internal WlanOfdmSpectralMaskLimitsCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch,
                "SMAS:ULIM")
        {
        }

        /// <summary>
        /// Create the command string.
        /// </summary>
        /// <param name="parameters">The WLAN OFDM spectral mask limits value to set.</param>
        /// <returns>The command string that consists of the command name and the set of WLAN OFDM spectral mask limits.</returns>
        protected override string CreateCommandString(params WlanOfdmSpectralMaskLimits[] parameters)
        {
            // Only the first parameter is used, and it must be a 20 MHz limit set or the cast
            // throws. Invariant culture keeps the decimal point as "." whatever the host locale,
            // since the commas here separate the six values. The order sent is L3, L2, L1, U1, U2,
            // U3, outermost lower to outermost upper.
            return string.Format(CultureInfo.InvariantCulture,
                ":{0} {1},{2},{3},{4},{5},{6}",
                CommandName,
                ((WlanOfdm20MHzSpectralMaskLimits)parameters[0]).UpperLimit20MHzMaskL3,
                ((WlanOfdm20MHzSpectralMaskLimits)parameters[0]).UpperLimit20MHzMaskL2,
                ((WlanOfdm20MHzSpectralMaskLimits)parameters[0]).UpperLimit20MHzMaskL1,
                ((WlanOfdm20MHzSpectralMaskLimits)parameters[0]).UpperLimit20MHzMaskU1,
                ((WlanOfdm20MHzSpectralMaskLimits)parameters[0]).UpperLimit20MHzMaskU2,
                ((WlanOfdm20MHzSpectralMaskLimits)parameters[0]).UpperLimit20MHzMaskU3);
        }
    }
}
