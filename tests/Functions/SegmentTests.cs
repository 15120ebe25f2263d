/*
 * Tests how capture segments and their measurements are created, read and applied through
 * CaptureSegmentFactory. Each test drives the segments against one of two back ends. The first is
 * a RecordingSession whose replies come from a per-test dictionary. The second is a FakeMT8870x
 * simulator subclass that logs every write. A segment is appended on the instrument before the
 * factory creates it. Tests then call ReadSettings, ReadAutoIdentifySettings or the result
 * readers, or change properties and call ApplySettings, and check parsed values or the exact
 * commands sent. WlanSTATSRWVERS is static and shared by every test in the process, so any test
 * that changes its option level puts the old value back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombiView.Tests.Discovery;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Functions
{
    /// <summary>
    /// Capture segments and their measurements of 020 over a recording session.
    /// </summary>
    public class SegmentTests
    {
        /// <summary>
        /// The applet's segment list as the factory sees it: every segment is the first one.
        /// </summary>
        private class OneSegment : ISegmentContainer
        {
            /// <summary>
            /// Every segment reports index 1, so each query built from the segment index carries 1,
            /// as in "FETC:SRW:SUMM:CW:POW? 1". That is why the reply dictionaries below are keyed
            /// on that form.
            /// </summary>
            public int GetIndex(CaptureSegment captureSegment) { return 1; }

            /// <summary>
            /// A count of one keeps the factory treating the list as holding this single segment.
            /// </summary>
            public int GetCount() { return 1; }
        }

        /// <summary>
        /// Builds a driver over a scripted session; the reply function must be installed before
        /// Create, so that any query the driver sends on creation is already answered.
        /// </summary>
        private static Mt8870xSrw Instrument(RecordingSession session, Dictionary<string, string> replies)
        {
            session.Reply = command =>
            {
                string reply;
                // Known commands get their scripted reply and "*OPC?" answers "1" so
                // operation-complete waits end. Every other query reads "0", so settings nobody
                // scripted come back as zero or off rather than failing.
                return replies.TryGetValue(command, out reply) ? reply : command == "*OPC?" ? "1" : "0";
            };
            // No identity is passed here, unlike the simulator helper below, which hands its
            // identity to Create.
            return Mt8870xSrw.Create(session, null);
        }

        /// <summary>
        /// The simulator, keeping the set commands it is sent.
        /// </summary>
        private class RecordingFake : FakeMT8870x
        {
            /// <summary>
            /// Holds each command in the order written, including writes a test makes itself to
            /// preset the simulator.
            /// </summary>
            public readonly List<string> Sent = new List<string>();

            /// <summary>
            /// A simulated identity, so the base simulator answers as an MT8870A.
            /// </summary>
            public RecordingFake() : base(Identity.CreateSimulated("Rendalor,MT8870A,6201234580,1.0.0")) { }

            public override int Write(string cmd)
            {
                // Trimmed so tests can compare against command text without trailing line ends or
                // spaces.
                Sent.Add(cmd.Trim());
                // Passing the command on keeps the simulator's own state in step, so later queries
                // read back what was set.
                return base.Write(cmd);
            }
        }

        /// <summary>
        /// As the applet: the version first, then the segment appended, created and read.
        /// </summary>
        private static CaptureSegment Simulated(RecordingFake fake, WirelessStandard standard)
        {
            // The recording fake is both the session and the log, so the setup commands below also
            // land in Sent.
            Mt8870xSrw instrument = Mt8870xSrw.Create(fake, null);
            // Queries the simulator's SRW version and passes it to the static option check on
            // WlanSTATSRWVERS. Whatever that records is shared process-wide, not per segment.
            WlanSTATSRWVERS.OptionCheckTB_160MHzSet(new Version(instrument.Diagnostics.Query("STAT:SRW:VERS?")));
            // The segment must exist on the instrument before the factory builds the applet-side
            // object for it.
            instrument.Config.SRWireless.Segment.Append(standard);
            CaptureSegment segment = CaptureSegmentFactory.Create(instrument).CreateSegment(standard, new OneSegment());
            segment.ReadSettings();
            return segment;
        }

        /// <summary>
        /// A segment the simulator has appended, as CaptureConfig.CreateNewSegment makes it.
        /// </summary>
        private static CaptureSegment Simulated(WirelessStandard standard, out Mt8870xSrw instrument)
        {
            // Unlike the recording overload, this path neither checks the version nor reads
            // settings; the segment keeps its defaults.
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234580,1.0.0");
            // The identity goes both to the simulator and to the driver.
            instrument = Mt8870xSrw.Create(new FakeMT8870x(identity), identity);
            instrument.Config.SRWireless.Segment.Append(standard);
            return CaptureSegmentFactory.Create(instrument).CreateSegment(standard, new OneSegment());
        }

        /// <summary>
        /// Walks the factory's type table and checks that each standard maps to its own class,
        /// standard and display name.
        /// </summary>
        [Fact]
        public void TheFactoryCreatesTheSegmentOfEveryStandard()
        {
            RecordingSession session = new RecordingSession();
            // An empty reply table is enough here, since creating a segment only needs the
            // instrument to answer with the "0" and "1" defaults.
            CaptureSegmentFactory factory = CaptureSegmentFactory.Create(Instrument(session, new Dictionary<string, string>()));

            // SegmentTypes is static, so the list is the same whichever instrument the factory was
            // made with.
            List<ISegmentTypeInfo> types = CaptureSegmentFactory.SegmentTypes.ToList();

            Assert.Equal(26, types.Count);
            foreach (ISegmentTypeInfo type in types)
            {
                CaptureSegment segment = factory.CreateSegment(type.Standard, new OneSegment());
                Assert.IsType(type.CaptureSegmentType, segment);
                Assert.Equal(type.Standard, segment.Standard);
                Assert.Equal(type.DisplayName, segment.DisplayName);
            }
        }

        /// <summary>
        /// The limit lists hold what the option level offers, each entry once, also after a
        /// restore (CaptureConfig.AddSegment initializes the loaded segment again).
        /// </summary>
        [Fact]
        public void TheLimitListsFollowTheOptionLevelAndAreMadeOnce()
        {
            // Saved first so the finally block can restore the shared level even when the
            // assertion inside fails.
            int optionLevel = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            Mt8870xSrw instrument;
            try
            {
                // 4096-QAM (MCS12/13) without the 160 MHz leakage limit: 5 + 14 entries.
                WlanSTATSRWVERS.TB_160MHz_option = 20030;
                Assert.Equal(19, Simulated(WirelessStandard.WLan_AX, out instrument).Measurement("Wlan80211axEvmMeasurement").MeasurementLimits.Count);
            }
            finally
            {
                // Restoring here keeps the forced 20030 level from leaking into other tests that
                // read the same static field.
                WlanSTATSRWVERS.TB_160MHz_option = optionLevel;
            }

            // The WLan_P segment is created under the restored, normal option level.
            CaptureSegment wlanP = Simulated(WirelessStandard.WLan_P, out instrument);
            // A second Initialize repeats what a restore does; if it appended limits again, the
            // count below would grow past 10.
            wlanP.Initialize(instrument, wlanP.Mt8870xOptions, new OneSegment());
            Assert.Equal(10, wlanP.Measurement("WlanTransmitPowerMeasurement").MeasurementLimits.Count);
        }

        /// <summary>
        /// An edit of the ARIB 802.11b mask alone is written on the next apply without force.
        /// </summary>
        [Fact]
        public void AnEditedMaskLimitIsSentWithoutForce()
        {
            // Only the mask's upper-limit query is scripted; its four values are the ARIB limits.
            RecordingSession session = new RecordingSession();
            CaptureSegment wlanB = CaptureSegmentFactory.Create(Instrument(session, new Dictionary<string, string>
            {
                { "CONF:SRW:WLB:SMAS:ULIM?", "-50,-30,-30,-50" },
            })).CreateSegment(WirelessStandard.WLan_B, new OneSegment());
            // The measurement is looked up by its type name on the segment.
            SegmentMeasurement mask = wlanB.Measurement("WlanSpectrumGraphicalMeasurement");

            // The four IEEE limits come first, then the four ARIB ones.
            mask.MeasurementLimits[5].Value = -20;
            // False means no force: only values that differ from what was read are written. Index
            // 5 is the second ARIB limit, so -30 becomes -20 and the command reads
            // "-50,-20,-30,-50".
            mask.ApplySettings(false);

            Assert.Contains("CONF:SRW:WLB:SMAS:ULIM -50,-20,-30,-50", session.Sent);
        }

        [Fact]
        public void TheAutoIdRowsShowOnlyTheLastPacketRead()
        {
            // Reply keys hold the segment index 1 from OneSegment, then the two arguments given to
            // ReadAutoIdentifySettings.
            WlanOfdmAutoIdentifySegment segment = (WlanOfdmAutoIdentifySegment)CaptureSegmentFactory.Create(Instrument(new RecordingSession(), new Dictionary<string, string>
            {
                { "FETC:SRW:PACK:IDEN? 1, 1, 1", "1,1,1,0,WLAX,68.8,MU,7,HE80,80,0.8,HE-MU,5/6,LDPC,64QAM,1000,OK,20,996,1,1,1,OK,0,0,2,a,b,c,d,2,208,0,115,1,1,5,3,Invalid,16QAM,LDPC,1/2,1,1,2" },
                { "FETC:SRW:PACK:IDEN? 1, 2, 1", "1,2,0,0,WLB,11,CCK,LONG,OK" },
            })).CreateSegment(WirelessStandard.WLan_Ofdm_Auto, new OneSegment());

            // The results view reads every user field row, also before the first MU packet.
            Assert.Equal("---", segment.AutoIdInformationUserFields.CodingRate5);
            // Reads the 802.11ax MU packet scripted for arguments 1, 1.
            segment.ReadAutoIdentifySettings(1, 1);
            // The reply field "OK" is shown as "Ok".
            Assert.Equal("Ok", segment.autoIdInformation.HeSigCrc);

            // An 802.11b packet next hides the HE rows of the 802.11ax packet before it.
            segment.ReadAutoIdentifySettings(1, 2);
            // Both the HE-SIG CRC row and the user-field count row must be hidden once the 802.11b
            // reply replaces the MU one.
            Assert.True(segment.autoIdInformation.HeSigCrc_IsHidden_ && segment.autoIdInformation.NumberOfUserFields_IsHidden_);
        }

        [Fact]
        public void AGreenfieldSegmentTakesOnlyTheLongGuardInterval()
        {
            // The indexer returns a validation message per property name, with an empty string
            // meaning the value is accepted.
            var wlanN = (Wlan80211nSegment)CaptureSegmentFactory.Create(Instrument(new RecordingSession(), new Dictionary<string, string>()))
                .CreateSegment(WirelessStandard.WLan_N, new OneSegment());
            // The PPDU format is set first, since the guard-interval check depends on it.
            wlanN.PpduFormat = Wlan80211nPpduFormat.HtGreenfield;

            wlanN.GuardInterval = Wlan80211nGuardInterval.Long;
            // Under greenfield, the long guard interval yields no message.
            Assert.Equal(string.Empty, wlanN["GuardInterval"]);
            wlanN.GuardInterval = Wlan80211nGuardInterval.Short;
            // The short guard interval yields a message under greenfield.
            Assert.NotEqual(string.Empty, wlanN["GuardInterval"]);
        }

        [Fact]
        public void ANewBluetoothSegmentAppliesNoDefaultsWithoutForce()
        {
            // The fake is used directly here, so no version check is made and no settings are
            // read.
            RecordingFake fake = new RecordingFake();
            Mt8870xSrw instrument = Mt8870xSrw.Create(fake, null);
            instrument.Config.SRWireless.Segment.Append(WirelessStandard.Bluetooth);
            CaptureSegment bluetooth = CaptureSegmentFactory.Create(instrument).CreateSegment(WirelessStandard.Bluetooth, new OneSegment());
            // Clearing after the setup leaves only what the apply below sends.
            fake.Sent.Clear();

            // Without force, a freshly created segment has nothing it counts as changed, so no
            // command with the Bluetooth prefix is expected.
            bluetooth.ApplySettings(false);

            Assert.DoesNotContain(fake.Sent, command => command.StartsWith("CONF:SRW:BT:"));
        }

        [Fact]
        public void ATrueMimoSlaveKeepsTheDetailsOfAn80211axPacket()
        {
            // The slave answers arguments 1, 1 with the packet scripted under "1, 1, 0".
            WlanTrueMimoSlaveSegment slave = (WlanTrueMimoSlaveSegment)CaptureSegmentFactory.Create(Instrument(new RecordingSession(), new Dictionary<string, string>
            {
                { "FETC:SRW:PACK:IDEN? 1, 1, 0", "1,1,0,0,WLAX,143.4,SU,7,HE80,80,0.8,HE-SU,5/6,LDPC,64QAM,1000,OK,20,996,1,1,1,OK,0,0" },
            })).CreateSegment(WirelessStandard.WLan_True_Mimo_S, new OneSegment());

            // The MCS field 7 and the length field 1000 of the reply are checked below.
            slave.ReadAutoIdentifySettings(1, 1);

            // The reply's MCS field is turned into the 802.11ax enum, not kept as text.
            Assert.Equal(Wlan80211axMcsIndex.Mcs7, slave.axMcsIndex);
            // The length field gets its unit appended.
            Assert.Equal("1000 us", slave.autoIdInformation.PdsuLength);
        }

        [Fact]
        public void ATrueMimoMasterTellsItsViewThePpduFormatRead()
        {
            // This uses the same single-user 802.11ax reply as the slave test above.
            WlanTrueMimoMasterSegment master = (WlanTrueMimoMasterSegment)CaptureSegmentFactory.Create(Instrument(new RecordingSession(), new Dictionary<string, string>
            {
                { "FETC:SRW:PACK:IDEN? 1, 1, 0", "1,1,0,0,WLAX,143.4,SU,7,HE80,80,0.8,HE-SU,5/6,LDPC,64QAM,1000,OK,20,996,1,1,1,OK,0,0" },
            })).CreateSegment(WirelessStandard.WLan_True_Mimo_M, new OneSegment());
            List<string> changed = new List<string>();
            // Collects every property name raised, so the test only needs the one it expects to be
            // among them.
            master.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Reading the packet must raise PpduFormat so a bound view refreshes.
            master.ReadAutoIdentifySettings(1, 1);

            // Only membership is checked; other names may be raised too.
            Assert.Contains("PpduFormat", changed);
        }

        [Fact]
        public void ASegmentReadsItsSettingsAndAppliesOnlyWhatChanged()
        {
            // Each scripted query below answers one setting that ReadSettings asks for.
            RecordingSession session = new RecordingSession();
            // Replies come in instrument units: hertz, seconds and a port keyword.
            Mt8870xSrw instrument = Instrument(session, new Dictionary<string, string>
            {
                { "CONF:SRW:SEGM:STAT?", "1" }, { "CONF:SRW:SEGM:PORT?", "PORT2" }, { "CONF:SRW:FREQ?", "2437000000" },
                { "CONF:SRW:POW?", "-5" }, { "CONF:SRW:CAPT:MODE?", "TIME" }, { "CONF:SRW:CAPT:TIME?", "0.002" },
                { "CONF:SRW:TRIG?", "IMMEDIATE" }, { "CONF:SRW:SEL:CW:POW?", "1" }, { "CONF:SRW:CW:POW:ULIM?", "10" },
            });
            // The CW segment type is created directly by the factory.
            CWSegment segment = (CWSegment)CaptureSegmentFactory.Create(instrument).CreateSegment(WirelessStandard.CW, new OneSegment());

            // Converts the scripted replies to the segment's units.
            segment.ReadSettings();

            // 2437000000 Hz becomes 2437 MHz.
            Assert.Equal(2437, segment.FrequencyMHz);
            Assert.Equal(-5, segment.PowerdBm);
            // 0.002 s becomes 2 ms.
            Assert.Equal(2, segment.DurationMilliSeconds);
            // "PORT2" maps to PortTwo.
            Assert.Equal(TestPort.PortTwo, segment.PortNumber);
            Assert.True(segment.PowerMeasurement.Enabled);
            // The upper limit comes from the ":CW:POW:ULIM?" reply of 10.
            Assert.Equal(10, segment.PowerMeasurement.UpperLimit.Value);

            // Drops everything sent while reading, so the check below sees only the apply.
            session.Sent.Clear();
            segment.FrequencyMHz = 5180;
            segment.Enabled = false;
            // Setting Enabled only records the pending state; Enabled itself stays true until the
            // next apply.
            Assert.True(segment.Enabled && !segment.PendingEnabledState);
            // Only the two changed settings are written, after the segment is selected with
            // "SEGM:ACT 1".
            segment.ApplySettings();

            // The pending state takes effect once the apply has run.
            Assert.False(segment.Enabled);

            // The measurement limits are left out: a limit read back is written again on the next apply.
            Assert.Equal(new[] { "CONF:SRW:SEGM:ACT 1", "CONF:SRW:SEGM:STAT OFF", "CONF:SRW:FREQ 5180000000" },
                session.Sent.Where(command => !command.StartsWith("*") && !command.Contains(":CW:")));
        }

        [Fact]
        public void OneMeasurementOfEachFamilyReadsItsSummaryAndPacketResults()
        {
            // One factory serves all four families; each query key carries segment index 1, then a
            // second index where the query takes one, as packet 2 below.
            RecordingSession session = new RecordingSession();
            CaptureSegmentFactory factory = CaptureSegmentFactory.Create(Instrument(session, new Dictionary<string, string>
            {
                { "FETC:SRW:SUMM:CW:POW? 1", "1,0,-3.5,-1.25,1,0" },
                { "FETC:SRW:SUMM:WLAN:POW? 1, 1", "1,0,1,1,1,5.5,3.5,2,1,0,4,3,7,9" },
                { "FETC:SRW:PACK:WLAN:POW? 1, 2", "1,2,1,1,5.5,2.5,3,0,1" },
                { "FETC:SRW:SUMM:BT:POW? 1", "1,0,4,6,1,1,1,5,2,3" },
                { "FETC:SRW:PACK:BT:POW? 1, 2", "1,2,3,5,1,0,1" },
                { "FETC:SRW:PACK:BLE:POW? 1, 2", "1,2,-2,3,1,1,0" },
            }));

            var cw = (CWPowerMeasurement)factory.CreateSegment(WirelessStandard.CW, new OneSegment()).Measurement("CWPowerMeasurement");
            // For the reply "1,0,-3.5,-1.25,1,0" the fields are segment 1, then a 0, then average
            // -3.5, peak -1.25, upper limit passed and lower limit failed.
            cw.ReadSummaryResults();
            Assert.Equal(-3.5, cw.PowerResult.AveragePower);
            Assert.True(cw.PowerResult.AveragePowerUpperLimitPassed && !cw.PowerResult.AveragePowerLowerLimitPassed);

            var wlan = (WlanTransmitPowerMeasurement)factory.CreateSegment(WirelessStandard.WLan_G, new OneSegment()).Measurement("WlanTransmitPowerMeasurement");
            wlan.ReadSummaryResults();
            Assert.Equal(3, wlan.WlanTransmitPowerResult.Gate1Result.LowestAveragePower);
            // A packet read replaces the summary values in the same result object.
            wlan.ReadPacketResult(2);
            Assert.Equal(2.5, wlan.WlanTransmitPowerResult.Gate1Result.AveragePower);

            var bt = (BtBrEdrTransmitPowerMeasurement)factory.CreateSegment(WirelessStandard.Bluetooth, new OneSegment()).Measurement("BtBrEdrTransmitPowerMeasurement");
            bt.ReadSummaryResults();
            // The result is cast to the summary type, because after a summary read it holds
            // summary fields such as the minimum peak power.
            Assert.Equal(5, ((BtTransmitPowerSummaryResult)bt.BtTransmitPowerResult).MinPeakPower);
            bt.ReadPacketResult(2);
            // After the packet read, the same property holds a packet result with packet index 2.
            Assert.Equal(2, bt.BtTransmitPowerResult.PacketIndex);
            Assert.False(bt.BtTransmitPowerResult.AveragePowerUpperLimitPass);

            var ble = (BleTransmitPowerMeasurement)factory.CreateSegment(WirelessStandard.BluetoothLowEnergy, new OneSegment()).Measurement("BleTransmitPowerMeasurement");
            // Only a packet read is scripted for BLE.
            ble.ReadPacketResult(2);
            Assert.Equal(-2, ble.BleTransmitPowerResult.AveragePower);
            Assert.False(ble.BleTransmitPowerResult.CrestFactorLimitPass);
        }

        [Fact]
        public void ValuesReadBackKeepTheirMeaning()
        {
            RecordingFake fake = new RecordingFake();
            // The WLan_G segment is treated through its packet-based base type.
            var packetSegment = (CapturePacketSegment)Simulated(fake, WirelessStandard.WLan_G);
            // 57 microseconds held as 57 * 1e-6, which lies just below 57e-6.
            fake.Write("CONF:SRW:PDET:MLEN 5.6999999999999996E-05");
            // This read picks up the length just written to the simulator.
            packetSegment.ReadSettings();
            // A truncating conversion would give 56 here; the reading must round to 57.
            Assert.Equal(57, packetSegment.MinimumPacketLengthMicroseconds);

            RecordingSession session = new RecordingSession();
            CaptureSegmentFactory factory = CaptureSegmentFactory.Create(Instrument(session, new Dictionary<string, string>
            {
                { "FETC:SRW:SEGM:IDEN? 1, 0", "1,0,0,0,WLB,1.0,LONG,1000,PASS" },
            }));
            // A DSSS auto-ID segment, answered through the segment-level query key below.
            var dsss = (WlanDsssAutoIdentifySegment)factory.CreateSegment(WirelessStandard.WLan_Dsss_Auto, new OneSegment());
            dsss.ReadAutoIdentifySettings(1, 0);
            // The 802.11b reply, with 1.0 following WLB, reads back as Bpsk.
            Assert.Equal(WlanModulationScheme.Bpsk, dsss.ModulationScheme);
        }

        [Fact]
        public void AnUnpairedPartnerNoLongerDrivesThePrimary()
        {
            // These segments are built directly, without any instrument.
            var primary = new WlanSeq80_80SisoSegment { IsPrimary = true };
            var oldPartner = new WlanSeq80_80SisoSegment();
            primary.PairedSegment = oldPartner;
            // Clearing the pairing must also detach the primary from the old partner.
            primary.PairedSegment = null;

            // Setting the opposite of the pending state makes this a real change whatever the
            // partner started with.
            oldPartner.Enabled = !oldPartner.PendingEnabledState;

            // The primary keeps its own pending state and does not follow its old partner.
            Assert.True(primary.PendingEnabledState);
        }

        [Fact]
        public void AChangedEqualizerConvergenceOrUpperRuAllocationIsSent()
        {
            RecordingFake fake = new RecordingFake();
            var evm = (WlanDsssEvmMeasurement)Simulated(fake, WirelessStandard.WLan_B).Measurement("WlanDsssEvmMeasurement");
            // The convergence is changed after settings were read from the simulator, so the apply
            // sees a change.
            evm.Convergence = 0.001;
            evm.ApplySettings(false);
            // Without force, only the changed convergence value needs to be sent.
            Assert.Contains("CONF:SRW:DSSS:EQU:CONV 0.001", fake.Sent);

            // A new fake starts an empty log for the 802.11be part.
            fake = new RecordingFake();
            var be = (Wlan80211beSegment)Simulated(fake, WirelessStandard.WLan_BE);
            be.PpduType = Wlan80211bePpduType.Ppdu320MHz;
            // After "EHT320" the command lists 16 allocations, and the 5 sits in the ninth one,
            // matching RUAllocation9.
            be.RUAllocation9 = 5;
            be.ApplySettings();
            // Sent by a plain ApplySettings call, once the PPDU type is 320 MHz.
            Assert.Contains("CONF:SRW:WLBE:MU:RUAL EHT320,0,0,0,0,0,0,0,0,5,0,0,0,0,0,0,0", fake.Sent);
        }

        [Fact]
        public void TheAxConfigGivesTheGuardIntervalAndLtfSizeRead()
        {
            RecordingFake fake = new RecordingFake();
            // Written before Simulated, so the ReadSettings inside it reads this guard interval
            // back.
            fake.Write("CONF:SRW:WLAX:GINT 1.6US");
            var ax = (IWlan80211axConfig)Simulated(fake, WirelessStandard.WLan_AX);
            // The reply "1.6US" maps to Gi16us.
            Assert.Equal(Wlan80211axGuardInterval.Gi16us, ax.axGuardInterval);
            // Both values are checked through the 802.11ax config interface the segment
            // implements.
            Assert.Equal(Wlan80211axLtfSize.LtfSizeX2, ax.axLtfSize);
        }
    }
}
