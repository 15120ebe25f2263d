/*
 * Checks the exact command strings the driver writes by running it over a RecordingSession whose
 * replies come from a dictionary. The constructor wires the reply lookup before it creates the
 * driver with a null identity. Commands() drops the *OPC? and *ESR? status queries, so each test
 * compares only its own commands in send order.
 */
using System.Collections.Generic;
using CombiView.Tests.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Srw
{
    /// <summary>
    /// The command text Mt8870xSrw sends, against a recording session: configure, initiate, fetch and VSG chains.
    /// </summary>
    public class DriverTests
    {
        private readonly RecordingSession session = new RecordingSession();
        /// <summary>
        /// Tests add their own query replies here before they call the driver.
        /// </summary>
        private readonly Dictionary<string, string> replies = new Dictionary<string, string>
        {
            { "*OPC?", "1" },
            { "*ESR?", "0" },
        };
        private readonly Mt8870xSrw srw;

        public DriverTests()
        {
            // Any query without an entry answers "0".
            session.Reply = command => replies.ContainsKey(command) ? replies[command] : "0";
            srw = Mt8870xSrw.Create(session, null);
        }

        private List<string> Commands()
        {
            // FindAll keeps send order.
            return session.Sent.FindAll(command => command != "*OPC?" && command != "*ESR?");
        }

        [Fact]
        public void Configure_SendsTokensAndReadsThemBack()
        {
            // The reply names WLB while WLAX was appended, so the assertion shows that Standard is
            // parsed from this reply and not remembered from the append.
            replies["CONF:SRW:STAN?"] = "WLB,SEGMENT1";
            replies["CONF:SRW:WLA:EVM:ULIM?"] = "-5,-8,-10,-13,-16,-19,-22,-25.5";

            srw.Config.SRWireless.Segment.Append(WirelessStandard.WLan_AX);
            srw.Config.SRWireless.Segment.Active = 2;
            srw.Config.SRWireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi16us;
            srw.Config.SRWireless.Gate.Gate3.Start = 0.0001;
            WirelessStandard standard = srw.Config.SRWireless.Standard;
            // Assigning EvmLimits to itself first queries the limits and then writes the parsed
            // values back, so the reply, -25.5 included, reappears in the set command.
            srw.Config.SRWireless.Wlan80211a.EvmLimits = srw.Config.SRWireless.Wlan80211a.EvmLimits;

            Assert.Equal(WirelessStandard.WLan_B, standard);
            Assert.Equal(new[]
            {
                "CONF:SRW:SEGM:APP WLAX",
                "CONF:SRW:SEGM:ACT 2",
                "CONF:SRW:WLAX:GINT 1.6US",
                "CONF:SRW:GATE:STAR 3,0.0001",
                "CONF:SRW:STAN?",
                "CONF:SRW:WLA:EVM:ULIM?",
                "CONF:SRW:WLA:EVM:ULIM -5,-8,-10,-13,-16,-19,-22,-25.5",
            }, Commands());
        }

        [Fact]
        public void Initiate_StartsWithoutWaitingForCompletion()
        {
            srw.Initiate.ShortRangeWirelessAutoLevel();
            srw.Abort.ShortRangeWireless();

            Assert.Equal(new[] { "INIT:SRW:ALEV", "ABOR:SRW" }, Commands());
            // *OPC? is absent even from the unfiltered Sent list, so neither call waits for
            // completion.
            Assert.DoesNotContain("*OPC?", session.Sent);
        }

        [Fact]
        public void Fetch_EmptyBinaryBlockMeansNoResults()
        {
            // "#10" is an IEEE 488.2 definite-length block header with one length digit and a
            // length of 0, followed by the newline.
            foreach (char c in "#10\n")
            {
                session.ReadBuffer.Enqueue((byte)c);
            }

            Assert.Throws<NoResultsException>(() => srw.Fetch.SRWireless.Packet.Wlan.CcdfProfileBinary(1, 2));
            // The fetch arguments are joined with a comma and a space, unlike the bare commas in
            // the configure and VSG commands.
            Assert.Equal("FETC:SRW:PACK:WLAN:CCDF:BIN? 1, 2", Commands()[0]);
        }

        [Fact]
        public void Vsg_SendsGeneratorAndSequencerCommands()
        {
            srw.Vsg.Mode = VsgMode.Normal;
            srw.Vsg.RfSettings.Frequency = 2412000000;
            // The float level -10.5 goes out with a DBM suffix.
            srw.Vsg.Sequence.Rx.SetLevel(1, 2, -10.5f);
            srw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.Master;
            srw.Vsg.Sequence.Execute(VsgSequenceExecuteMode.Forced);

            Assert.Equal(new[]
            {
                "SOUR:GPRF:GEN:MODE NORMAL",
                "SOUR:GPRF:GEN:RFS:FREQ 2412000000",
                "SOUR:GPRF:GEN:SEQ:RX:LEV 1,2,-10.5DBM",
                "SOUR:GPRF:GEN:SEQ:CPSY MASTER",
                "SOUR:GPRF:GEN:SEQ:EXEC FORCED",
            }, Commands());
        }
    }
}
