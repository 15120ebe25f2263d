/*
 * Measurement query for MASK:COMB:ASC, a three-level mnemonic, returning
 * WlanSpectralProfileCombinedMaskAscii, with Combined Spectral Profile Mask as its descriptive
 * name.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanSpectralProfileCombinedMaskAsciiQuery : MeasurementResultQuery<WlanSpectralProfileCombinedMaskAscii>
    {
        internal WlanSpectralProfileCombinedMaskAsciiQuery(IRemoteCommandBranch remoteParentBranch) : 
            base(remoteParentBranch, 
                    "MASK:COMB:ASC", 
                    "Combined Spectral Profile Mask")
        {
        }
    }
}
