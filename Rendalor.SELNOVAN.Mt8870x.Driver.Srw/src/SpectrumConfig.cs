/*
 * Exposes the spectrum window type under a "SPEC" branch. The Window property delegates to a
 * "WIND" enum command, which the branch creates with itself as the parent, so the command sits
 * beneath "SPEC".
 */
using Rendalor.SELNOVAN.SRWireless.Common;
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class SpectrumConfig : RemoteCommandBranch
    {
        private SpectrumWindowCommand spectrumWindowCommand;

        internal SpectrumConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SPEC")
        {
            spectrumWindowCommand = new SpectrumWindowCommand(this);
        }

        public SpectrumWindowType Window
        {
            get { return spectrumWindowCommand.GetValue(); }
            set { spectrumWindowCommand.SetValue(value); }
        }
    }

    internal class SpectrumWindowCommand : RemoteEnumParamCommand<SpectrumWindowType>
    {
        internal SpectrumWindowCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WIND")
        {
            // Only FlatTop and Gaussian are mapped, as "FLATTOP" and "GAUSSIAN". Any other
            // SpectrumWindowType member has no string here.
            AddEnumMapping("FLATTOP", SpectrumWindowType.FlatTop);
            AddEnumMapping("GAUSSIAN", SpectrumWindowType.Gaussian);
        }
    }
}
