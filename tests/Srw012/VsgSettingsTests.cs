using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Xunit;

namespace CombiView.Tests.Srw012
{
    /// <summary>
    /// The VSG settings window starts the generator through VsgControl, whose type holds WPF port selectors and so
    /// does not load under Mono. This follows its CW start (StartCWTransmission) and stop (EndTransmission, not in
    /// continuous mode) on the driver, over the simulator.
    /// </summary>
    public class VsgSettingsTests
    {
        private sealed class RecordingFake : FakeMT8870x
        {
            public readonly List<string> Sent = new List<string>();

            public RecordingFake(Identity identity)
                : base(identity)
            {
            }

            public override int Write(string cmd)
            {
                Sent.Add(cmd.Trim());

                return base.Write(cmd);
            }
        }

        [Fact]
        public void TransmitSendsTheSettingsAndTurnsTheGeneratorOnAndStopTurnsItOff()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234570,1.0");
            var fake = new RecordingFake(identity);
            using (Mt8870xSrw srw = Mt8870xSrw.Create(fake, identity))
            {
                srw.Vsg.Mode = VsgMode.Normal;
                PortConfiguration ports = srw.Routing.PortConfiguration;
                ports.OutputPort = TestPort.PortTwo;
                srw.Routing.PortConfiguration = ports;
                srw.Vsg.RfSettings.Frequency = 2440 * 1e6;
                srw.Vsg.RfSettings.Level = -20;
                srw.Vsg.BaseBandMode = VsgBaseBandMode.Cw;
                srw.Vsg.Arb.NoiseState = VsgOnOff.Off;
                srw.Vsg.Enabled = true;
                int started = fake.Sent.Count;
                srw.Vsg.Sequence.Cancel(true);
                srw.Vsg.Mode = VsgMode.Idle;
                srw.Vsg.Enabled = false;

                Assert.Equal(new[]
                {
                    "SOUR:GPRF:GEN:MODE NORMAL",
                    "ROUT:PORT:CONN:DIR OFF,PORT2",
                    "SOUR:GPRF:GEN:RFS:FREQ 2440000000",
                    "SOUR:GPRF:GEN:RFS:LEV -20",
                    "SOUR:GPRF:GEN:BBM CW",
                    "SOUR:GPRF:GEN:ARB:NOIS:STAT OFF",
                    "SOUR:GPRF:GEN:STAT ON",
                }, fake.Sent.GetRange(0, started));
                Assert.Equal(new[] { "SOUR:GPRF:GEN:SEQ:CANC", "SOUR:GPRF:GEN:MODE IDLE", "SOUR:GPRF:GEN:STAT OFF" },
                    fake.Sent.GetRange(started, fake.Sent.Count - started));
            }
        }
    }
}
