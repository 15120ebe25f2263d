/*
 * Each test builds the driver with Mt8870x.Create over a Discovery RecordingSession whose Reply
 * function it sets, so the test controls both the answers and the record of what was sent. A
 * setting is written as the command, then *OPC? is polled until it answers 1, then *ESR? is read.
 * An *ESR? value with the command-error or execution-error bit set becomes the matching exception.
 * The reply strings fix how counted comma-separated lists, binary blocks and path loss values are
 * parsed and formatted.
 */
using System;
using System.Linq;
using System.Text;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Xunit;

namespace CombiView.Tests.Discovery
{
    /// <summary>
    /// The driver root and its command tree over a recording session: what goes on the wire and how
    /// the replies are read.
    /// </summary>
    public class DriverTests
    {
        [Fact]
        public void WriteSendsTheCommandThenPollsOpcAndChecksEsr()
        {
            RecordingSession session = new RecordingSession();
            int opcPolls = 0;
            // The first two *OPC? polls answer 0 and the third answers 1, which is why three polls
            // come before *ESR?.
            session.Reply = command => command == "*OPC?" ? (++opcPolls < 3 ? "0" : "1") : command == "SYST:LANG?" ? "NAT" : "0";
            Mt8870x driver = Mt8870x.Create(session);

            Assert.Equal(RemoteLanguageMode.Native, driver.System.Language);
            // Clearing drops the traffic of reading Language, leaving only what the setter sent.
            session.Sent.Clear();
            driver.System.Language = RemoteLanguageMode.SCPI;

            Assert.Equal(new[] { "SYST:LANG SCPI", "*OPC?", "*OPC?", "*OPC?", "*ESR?" }, session.Sent);
        }

        [Theory]
        [InlineData("32", typeof(CommandErrorException))]
        [InlineData("48", typeof(CommandErrorException))]
        [InlineData("16", typeof(ExecutionErrorException))]
        public void EsrErrorBitsRaiseTheirException(string esr, Type exception)
        {
            RecordingSession session = new RecordingSession();
            // Every command but *ESR? answers 1, so only the status bits decide the outcome. 32 is
            // the command-error bit and 16 the execution-error bit; 48 has both, and the command
            // error is the one raised.
            session.Reply = command => command == "*ESR?" ? esr : "1";

            Assert.Throws(exception, () => Mt8870x.Create(session).System.Slot);
        }

        [Fact]
        public void AFailedQueryWithAMaximumLengthPutsTheBufferSizeBack()
        {
            RecordingSession session = new RecordingSession();
            session.Reply = command => command == "*ESR?" ? "32" : "1";
            Mt8870x driver = Mt8870x.Create(session);
            // The test requires the buffer size from before the query to be back even though *ESR?
            // reports an error.
            uint original = session.DefaultBufferSize;

            Assert.Throws<CommandErrorException>(() => driver.Diagnostics.Query("SYST:INF?", 100000));

            Assert.Equal(original, session.DefaultBufferSize);
        }

        [Fact]
        public void BinaryQueryDecodesTheDefiniteLengthBlock()
        {
            RecordingSession session = new RecordingSession();
            // A definite-length block: '#', one length digit, a length of 5, then the five bytes.
            // The trailing line ending must also be consumed, since the buffer has to end empty.
            foreach (byte b in Encoding.ASCII.GetBytes("#15a\n#c!\r\n"))
            {
                session.ReadBuffer.Enqueue(b);
            }

            byte[] block = Mt8870x.Create(session).Diagnostics.QueryBinary("FETC:SRW:IQ:DATA? 1");

            Assert.Equal(Encoding.ASCII.GetBytes("a\n#c!"), block);
            Assert.Empty(session.ReadBuffer);
            // A binary query sends only the command and *ESR?, with no *OPC? poll.
            Assert.Equal(new[] { "FETC:SRW:IQ:DATA? 1", "*ESR?" }, session.Sent);
        }

        [Fact]
        public void SystemInfoListsHardwareFpgasAndOptions()
        {
            // Each list is preceded by its count: 2 hardware entries, 1 FPGA and 1 option.
            RecordingSession session = Answering("SYST:INF?", "01.06.10,MU887000A,PN1,SN1,2,\"RF\"/1.0,\"BB\"/2.0,1,\"FPGA1\"/3.1,1,001/\"Dual\"/1.0");

            SystemInfo info = Mt8870x.Create(session).System.SystemInfo;

            Assert.Equal("MU887000A", info.ModelNumber);
            Assert.Equal(new[] { "RF", "BB" }, info.Hardware.Select(hardware => hardware.Name));
            Assert.Equal("3.1", info.FPGAs.Single().Version);
            Assert.Equal("001", info.HardwareOptions.Single().Number);
        }

        [Fact]
        public void MainframeInfoReadsLicencesAfterTheCountedLists()
        {
            // The counts give one hardware entry, no FPGA, one option and two software licences,
            // and a zero count leaves the SG wave licences empty.
            RecordingSession session = Answering("SYST:INF:MAIN?", "MT8870A,6200000001,x,y,1,\"RF\"/1.0,0,1,002/\"Opt\"/1.0,2,MX887030A/001/\"WLAN\"/1.0,MX887040A/001/\"BT\"/1.0,0,0");

            MainframeInfo info = Mt8870x.Create(session).System.MainframeInfo;

            Assert.Equal("6200000001", info.ModelNumber);
            Assert.Equal(new[] { "MX887030A", "MX887040A" }, info.SoftwareLicenses.Select(licence => licence.Model));
            Assert.Empty(info.SGWaveLicenses);
        }

        [Fact]
        public void AllErrorsLeavesOutNoError()
        {
            // The entry with code 0 is not returned.
            RecordingSession session = Answering("SYST:ERR:ALL?", "-113,\"Undefined header\",-222,\"Data out of range\",0,\"No error\"");

            SystemErrorList errors = Mt8870x.Create(session).System.AllErrors;

            Assert.Equal(new[] { -113, -222 }, errors.Errors.Select(error => error.Code));
        }

        [Fact]
        public void WaveformInfoListsTheDescriptionFilesInNativeMode()
        {
            RecordingSession session = new RecordingSession();
            // SYST:LANG? answers SCPI, so the driver switches to native for FLIST? and back again.
            // Every other command gets the file list, whose leading 2 counts the paths.
            session.Reply = command => command == "SYST:LANG?" ? "SCPI" : "2,/waveform/MV887030A_b.xml,/waveform/sub/MV887040A_BLE.xml";

            var files = Mt8870x.Create(session).GetWaveformInfo().WaveformFiles;

            Assert.Equal(new[] { "SYST:LANG?", "SYST:LANG NAT", "FLIST? 'waveform/*.xml'", "SYST:LANG SCPI" }, session.Sent);
            // RelativeFilePath drops the .xml extension, and FileName keeps only the last path
            // segment.
            Assert.Equal(new[] { "/waveform/MV887030A_b", "/waveform/sub/MV887040A_BLE" }, files.Select(file => file.RelativeFilePath));
            Assert.Equal("MV887040A_BLE", files[1].FileName);
        }

        [Fact]
        public void PathLossEntryRoundTripsWithOutputLossFirstAndUnsetAsNaN()
        {
            RecordingSession session = new RecordingSession();
            string values = null;
            // values stays null until the written entry is captured, so the read-back query
            // returns exactly what AddEntry sent.
            session.Reply = command => command.StartsWith("CALC:EXTL:TABL:VAL:ALL?") ? values : command == "*OPC?" ? "1" : "0";
            Mt8870x driver = Mt8870x.Create(session);

            driver.PathLoss.AddEntry(new PathLossTableEntry(2.4e9, 1.5, 2.5, 3, 4, double.NaN, double.NaN, 7, 8));
            values = session.Sent[0].Substring("CALC:EXTL:TABL:VAL:ALL ".Length);
            PathLossTableEntry entry = driver.PathLoss.GetEntry(1, false);

            // Each port's output loss is written before its input loss, and a NaN loss is written
            // as 999.99, which reading turns back into NaN.
            Assert.Equal("2400000000,2.5,1.5,4,3,999.99,999.99,8,7", values);
            // Sent[1] and Sent[2] are the *OPC? poll and *ESR? of AddEntry, so the read-back query
            // is the fourth command.
            Assert.Equal("CALC:EXTL:TABL:VAL:ALL? 1", session.Sent[3]);
            Assert.Equal(new[] { 2.4e9, 1.5, 2.5, 3, 4, 7, 8 }, new[] { entry.Frequency, entry.Port1InLoss, entry.Port1OutLoss, entry.Port2InLoss, entry.Port2OutLoss, entry.Port4InLoss, entry.Port4OutLoss });
            Assert.True(double.IsNaN(entry.Port3InLoss) && double.IsNaN(entry.Port3OutLoss));
        }

        private static RecordingSession Answering(string query, string reply)
        {
            RecordingSession session = new RecordingSession();
            // All other commands, *ESR? and *OPC? included, answer 0.
            session.Reply = command => command == query ? reply : "0";
            return session;
        }
    }
}
