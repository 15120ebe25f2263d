using System;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Simulation
{
    public partial class SimulatedCaptureTests
    {
        /// <summary>
        /// Each standard has its own segment class reading its own settings; the simulator must
        /// answer them all in the driver's tokens. The version is read first, as SRWApplet.Create does.
        /// </summary>
        [Fact]
        public void EverySegmentTheListOffersIsReadBackEnabled()
        {
            WlanSTATSRWVERS.OptionCheckTB_160MHzSet(new Version(instrument.Diagnostics.Query("STAT:SRW:VERS?")));
            foreach (ISegmentTypeInfo segmentType in CaptureSegmentFactory.SegmentTypes)
            {
                Assert.True(Add(segmentType.Standard).Enabled, segmentType.DisplayName);
            }
        }
    }
}
