using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Provides a factory for creating the correct configuration window
    /// for a given capture segment instance.
    /// </summary>
    public class SegmentConfigWindowFactory : ObjectMappingFactory<CaptureSegment, SegmentWindow>
    {
    }
}
