/*
 * Runs the SRW driver over FakeMT8870x, a simulated instrument built from a simulated identity.
 * The tests check that summary results follow each configured segment's power, that the
 * configuration keeps each segment's standard and frequency, and that a query the fake does not
 * know raises an InvalidOperationException.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Simulation
{
    public class FakeMT8870xTests
    {
        private static Mt8870xSrw CreateSimulatedInstrument()
        {
            // As the SRW applet joins them for a simulated identity.
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234567,1.0.0");
            return Mt8870xSrw.Create(new FakeMT8870x(identity), identity);
        }

        [Fact]
        public void SummaryResultsReflectTheConfiguredSegments()
        {
            using (Mt8870xSrw instrument = CreateSimulatedInstrument())
            {
                SRWirelessConfig config = instrument.Config.SRWireless;
                // Appending a segment makes it the one the next Frequency and Power settings apply
                // to, so segment 1 gets WLAN at -5 and segment 2 gets Bluetooth at 4.
                config.Segment.Append(WirelessStandard.WLan_AX);
                config.Frequency = 5180e6;
                config.Power = -5;
                config.Segment.Append(WirelessStandard.Bluetooth);
                config.Frequency = 2402e6;
                config.Power = 4;
                instrument.Initiate.ShortRangeWireless();

                // Segment numbers count from 1 in append order; the fake reports each segment's
                // configured power as its average power.
                WlanTransmitPowerResult wlan = instrument.Fetch.SRWireless.Summary.Wlan.TransmitPower(1, 0);
                BtTransmitPowerSummaryResult bt = instrument.Fetch.SRWireless.Summary.Bt.TransmitPower(2);
                // Setting Active to 1 selects the WLAN segment again, so the config reads back its
                // standard and frequency rather than Bluetooth's.
                config.Segment.Active = 1;

                Assert.Equal(-5, wlan.Gate1Result.AveragePower);
                Assert.Equal(4, bt.AveragePower);
                Assert.Equal(WirelessStandard.WLan_AX, config.Standard);
                Assert.Equal(5180e6, config.Frequency);
            }
        }

        [Fact]
        public void UnknownQueryRaisesTheSimulatorError()
        {
            using (Mt8870xSrw instrument = CreateSimulatedInstrument())
            {
                // Any query the fake has no answer for fails this way instead of returning a
                // value.
                var error = Assert.Throws<InvalidOperationException>(() => instrument.Diagnostics.Query("SYST:UNKN?"));
                Assert.Contains("Unknown query command to fake", error.Message);
            }
        }
    }
}
