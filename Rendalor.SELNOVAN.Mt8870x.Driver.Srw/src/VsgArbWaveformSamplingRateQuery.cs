using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Remote command for the VSG arb waveform sampling rate.
    /// Command: SCL:RATE?
    /// </summary>
    internal class VsgArbWaveformSamplingRateQuery : RemoteQueryCommand<double>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="VsgArbWaveformSamplingRateQuery" /> class.
        /// </summary>
        /// <param name="remoteCommanBranchParent">The remote commam branch parent.</param>
		internal VsgArbWaveformSamplingRateQuery(IRemoteCommandBranch remoteCommanBranchParent)
			: base(remoteCommanBranchParent, "SCL:RATE")
        {
        }

    }
}
