using System.Globalization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// SCPI remote command for controlling the in-band emissions limits ULIM.
    /// Command: ULIM limitChannel4, limitchannel5, limitChannel678
    /// </summary>
    internal class Ble2LeInBandEmissionsLimitsCommand : RemoteValueParamCommand<Ble2LeInBandEmissionsLimits>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Ble2LeInBandEmissionsLimitsCommand" /> class.
        /// </summary>
        /// <param name="remoteCommandParentBranch">The remote command parent branch.</param>
        internal Ble2LeInBandEmissionsLimitsCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "ULIM")
        {
        }

		/// <summary>
		/// Client must implement this method to create the SCPI command string.
		/// </summary>
		/// <param name="parameters">List of parameters to format into a deterministic command string or parameterless.</param>
		/// <returns>SCPI command</returns>
		protected override string CreateCommandString(params Ble2LeInBandEmissionsLimits[] parameters)
		{
			// Only the first element is used, so at least one limits value must be passed or the
			// index fails. InvariantCulture keeps a '.' decimal separator, so that 1.5 is not
			// written as 1,5 and read as two parameters, for example ":ULIM -20,-30,-40".
			return string.Format(CultureInfo.InvariantCulture, ":{0} {1},{2},{3}", this.CommandName, parameters[0].Channel4, parameters[0].Channel5, parameters[0].Channel678);
		}
    }
}
