/*
 * Tests the cellular applet against a recording VISA session instead of a live instrument. Most
 * tests install a session, prime the reply to the query a static Visa reader sends, call the
 * reader, then check the parsed values or the commands the session recorded. The readers are
 * static, and the tests change process-wide state such as the debug connect flag and the current
 * culture, so the class shares one xUnit collection. Other tests cover applet discovery from a
 * folder, the licence check, path loss tables taken from file to instrument and back, and XML
 * settings files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Manager;
using Xunit;

namespace CombiView.Tests.Cellular
{
    /// <summary>
    /// xUnit runs tests in the same named collection one after another, never in parallel, which
    /// keeps the static Visa classes and the culture changes below from overlapping.
    /// </summary>
    [Collection("MT8870x VISA session")]
    public class CellularTests
    {
        [Fact]
        public void TheManagerDiscoversTheCellularAppletWithItsStandards()
        {
            // A unique folder per run keeps discovery from seeing applets copied by earlier runs.
            string applets = Path.Combine(Path.GetTempPath(), "cellular-" + Guid.NewGuid(), "Applets");
            Directory.CreateDirectory(applets);
            // The assembly holding PanelSelector is copied under a fixed DLL name so the folder
            // scan finds it as the cellular applet file.
            File.Copy(typeof(PanelSelector).Assembly.Location, Path.Combine(applets, "CombiView.MT8870x.Cellular.dll"));

            var discovery = ExtensionDiscovery<AppletEntryPoint>.GetInstance;
            // After the scan, exactly one entry point named Cellular Applet with exactly one top
            // node is expected, or Single throws.
            discovery.InitializeFolder(applets);

            var top = discovery.Single(a => a.Name == "Cellular Applet").Applets.Single();
            Assert.StartsWith("Cellular (Ver:", top.Name);
            // The order of the standard nodes is checked, not just that they are present.
            Assert.Equal(new[] { "Common", "WCDMA", "CDMA2000", "EV-DO", "GSM", "LTE", "TD-SCDMA", "NR", "NB-IoT", "Category M", "LTEV2X" },
                top.Applets.Select(node => node.Name));
            // By the order asserted above, index 1 is the WCDMA node, and the first control of its
            // helper must mention WCDMA.
            var help = ((AppletNode)top.Applets[1]).GetHelper(null);
            Assert.Contains("WCDMA", help.Controls[0].Text);
        }

        [Fact]
        public void OfflineModeAnswersQueriesWithoutTheInstrument()
        {
            var session = RecordingSession.Install();
            try
            {
                // DismissingBoxes returns the texts gathered while the action ran, and turning
                // debug connect on must produce exactly the one text Start offline.
                Assert.Equal(new[] { "Start offline." }, RecordingSession.DismissingBoxes(() => VisaMain.SetIsDebugConnect(true)));
                Assert.True(VisaWcdma.InitialApplication("TCPIP0::localhost::inst0::INSTR", "Cellular", "WCDMA"));

                Assert.NotEmpty(VisaWcdma.GetDataOfSemGraph());
                Assert.True(VisaWcdma.GetULChannel() <= 0);
                Assert.Equal("MU887000A", VisaWcdma.GetModelNumber());
                // Sent stays empty, so none of the answers above went through the session.
                Assert.Empty(session.Sent);
            }
            finally
            {
                // The flag is reset and the session disconnected even when an assert fails, so
                // later tests in the collection reach the session again.
                VisaMain.IsDebugConnect = false;
                VisaMain.Disconnect();
            }
        }

        [Fact]
        public void TheLicenceCheckRefusesAStandardMissingFromTheInstrumentsList()
        {
            // As MFINFO? 8 answers: a count, then one "option/serial/name/version" entry per licence.
            const string soft = "2,MX887000A/1234567800/***/**.**.**,MX887001A/1234567880/***/00.00.00,";

            // A licence that is in the list passes without throwing.
            AppletConf.CheckLicense("MX887001A", soft);
            // A name absent from the list throws CvLicenceException, and its message ends with
            // that name in brackets.
            var refused = Assert.Throws<CvLicenceException>(() => AppletConf.CheckLicense("MX887011A", soft));
            Assert.Equal("There is not a license.[MX887011A]", refused.Message);
        }

        [Fact]
        public void TheSemTraceReaderDropsPointsWithoutAMeasurement()
        {
            var session = RecordingSession.Install();
            // X is the index of the point in the reply, so once the 999.99 point is dropped the
            // remaining points sit at 0 and 2 with their own values.
            session.Replies["WAVEFMEAS? 2, 0, 2561"] = "-30.5,999.99,-31.5";

            var points = VisaWcdma.GetDataOfSemGraph();

            Assert.Equal(new[] { 0.0, 2.0 }, points.Select(p => p.X));
            Assert.Equal(new[] { -30.5, -31.5 }, points.Select(p => p.Y));
        }

        [Fact]
        public void AShortSemReplyIsReportedToTheCaller()
        {
            var session = RecordingSession.Install();
            // Two fields are fewer than GetFDM_SEM reads, so it fails with
            // ArgumentOutOfRangeException.
            session.Replies["SEMLVL_UPPER?"] = "1,-30.5";
            var results = new object[40]; // the short reply fails before any result is set

            // The CDMA2000 and EV-DO readers are separate static classes with a method of the same
            // name, so each is found and called by reflection.
            foreach (var visa in new[] { typeof(VisaC2k), typeof(VisaEvdo) })
            {
                // Invoke wraps anything the method throws in TargetInvocationException, so the
                // real failure is checked as the inner exception. The length of results must match
                // the method's parameter count, or Invoke would fail before the method runs.
                var failure = Assert.Throws<TargetInvocationException>(() => visa.GetMethod("GetFDM_SEM").Invoke(null, results));
                Assert.IsType<ArgumentOutOfRangeException>(failure.InnerException);
            }
        }

        [Fact]
        public void TheConstellationReaderPairsTheIAndQTraces()
        {
            var session = RecordingSession.Install();
            session.Replies["WAVEFMEAS? 3, 0, 2560"] = "0.7,-0.7";
            session.Replies["WAVEFMEAS? 4, 0, 2560"] = "0.1,-0.2";

            var points = VisaWcdma.GetDataOfIQGraph();

            Assert.Equal(new[] { new System.Windows.Point(0.7, 0.1), new System.Windows.Point(-0.7, -0.2) }, points);
        }

        [Fact]
        public void TheSecondCarrierConstellationKeepsIOnTheXAxis()
        {
            var session = RecordingSession.Install();
            // For 5MHz the queries ask for 300 points, with the suffix passed as the third
            // argument appended after the count and 0.
            session.Replies["WAVEFMEAS? 3, 0, 300, 0, SCC1"] = "0.7,-0.7";
            session.Replies["WAVEFMEAS? 4, 0, 300, 0, SCC1"] = "0.1,-0.2";

            var points = VisaLte.GetDataOfIQGraph_SCC1("5MHz", 0, ", SCC1");

            Assert.Equal(new[] { new System.Windows.Point(0.7, 0.1), new System.Windows.Point(-0.7, -0.2) }, points);
        }

        [Fact]
        public void ALevelReplyWithADecimalPointReadsTheSameUnderACommaLocale()
        {
            var session = RecordingSession.Install();
            session.Replies["ILVL?"] = "-10.5";
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // German culture writes -10,5, so this proves the reply is parsed with a fixed
                // decimal point and not with the current culture.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(-10.5, VisaLte.GetInputLevel());
            }
            finally
            {
                // The culture is restored so that later tests parse under the original settings.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ThePortReaderTellsOffAndBroadcastOutputs()
        {
            var session = RecordingSession.Install();
            int input, output;
            string outputs;

            // PORT3,OFF gives input 3, and an output that is off reads as 13 with an empty outputs
            // string.
            session.Replies["PORT?"] = "PORT3,OFF";
            VisaWcdma.GetPort(out input, out output, out outputs);
            Assert.Equal(new object[] { 3, 13, "" }, new object[] { input, output, outputs });

            // With the input off (13), the remaining output ports come back joined with commas in
            // outputs.
            session.Replies["PORT?"] = "OFF,PORT2,PORT5";
            VisaWcdma.GetPort(out input, out output, out outputs);
            Assert.Equal(new object[] { 13, "PORT2,PORT5" }, new object[] { input, outputs });
        }

        [Fact]
        public void TheMeasurementSettingsReaderTakesSwitchAndAverageCount()
        {
            var session = RecordingSession.Install();
            // The reply is a switch and then an average count, and ON maps to OnOffSelector.On.
            session.Replies["PWR_SET?"] = "ON,20";
            OnOffSelector enabled;
            int count;

            VisaNBiot.GetMeasPwrInfo(out enabled, out count);

            Assert.Equal(OnOffSelector.On, enabled);
            Assert.Equal(20, count);
        }

        [Fact]
        public void AReplyWithADecimalPointReadsTheSameWhereTheCultureWritesAComma()
        {
            var session = RecordingSession.Install();
            session.Replies["ILVL?"] = "-10.5";
            var culture = Thread.CurrentThread.CurrentCulture;
            // This sets the same per-thread culture that CultureInfo.CurrentCulture sets in the
            // earlier test, here on the WCDMA reader.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(-10.5, VisaWcdma.GetInputLevel());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void APathLossTableGoesFromFileToTheInstrumentAndBack()
        {
            var session = RecordingSession.Install();
            session.Replies["SYST:VERS?"] = "2.00";
            var table = new BasePathLossTable(1, "1", new PathLossControl());
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // A header and then one row: frequency in MHz, followed by an in and an out loss for
            // each of two port pairs.
            File.WriteAllLines(file, new[] { "Frequency[MHz],In,Out,In,Out", "2400,1.5,2.5,3.5,4.5" });

            table.LoadDataFromFile(file);
            table.TransferDataToInstrument();

            // The table is deleted before the row is written. The frequency goes out in Hz (2400
            // MHz is 2400000000), and each pair is swapped to out before in, so 1.5,2.5 becomes
            // 2.5,1.5.
            Assert.Equal(new[] { "CALC:EXTL:TABL:DEL", "CALC:EXTL:TABL:VAL 2400000000,2.5,1.5,4.5,3.5" },
                session.Sent.Where(cmd => cmd.StartsWith("CALC:EXTL:TABL:")));

            session.Replies["CALC:EXTL:TABL:COUN? 1"] = "1";
            // Read back, the pairs are swapped again to in before out: 6.5,5.5 becomes 5.5,6.5,
            // and 999.99,7.5 becomes 7.5 and NaN.
            session.Replies["CALC:EXTL:TABL:VAL? 1"] = "1900000000,6.5,5.5,999.99,7.5";
            table.RestoreDataFromInstrument();
            table.SaveDataToFile(file);

            // The saved file's last line is the restored row, with 999.99 written as NaN.
            Assert.Equal("1900,5.5,6.5,7.5,NaN", File.ReadAllLines(file).Last());
        }

        [Fact]
        public void PathLossNumbersKeepTheirDecimalPointUnderACommaCulture()
        {
            var session = RecordingSession.Install();
            session.Replies["SYST:VERS?"] = "2.00";
            session.Replies["CALC:EXTL:TABL:VAL? 1"] = "1900000000,6.5,5.5,999.99,7.5";
            var control = new PathLossControl();
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            PathLossTableItem entry;
            try
            {
                // 2400.5 MHz must go out as 2400500000, and the losses must keep decimal points
                // while the culture writes commas.
                control.TransferTable(2400.5, 1.5, 2.5, 3.5, 4.5);
                entry = control.GetLegacyEntry(0);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Contains("CALC:EXTL:TABL:VAL 2400500000,2.5,1.5,4.5,3.5", session.Sent);
            // The read-back values follow the same swap, so the wire's 6.5,5.5 becomes in 5.5 and
            // out 6.5.
            Assert.Equal(new[] { 1900, 5.5, 6.5, 7.5 }, new[] { entry.Frequency, entry.Port1Port2InLoss, entry.Port1Port2OutLoss, entry.Port3Port4InLoss });
        }

        [Fact]
        public void SettingsSaveAndLoadThroughTheXmlSerializer()
        {
            // Numbers, a string and two enum fields are set, so that each kind of value has to
            // survive the round trip.
            var saved = new WcdmaSettings { UplinkChannel = 9750, Frequency = 1950.0, Band = "1", LongSpanCodeSearch = OnOffSelector.On, Vsg_Awgn = OnOffSelector.On };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + WcdmaSettings.Filename);

            // Saving goes through the instance method and loading through
            // CvXmlSerializer.ReadFile, so both directions of the XML format are covered.
            saved.SaveFile(file);
            var loaded = CvXmlSerializer.ReadFile<WcdmaSettings>(file);

            Assert.Equal(new object[] { 9750, 1950.0, "1", OnOffSelector.On, OnOffSelector.On },
                new object[] { loaded.UplinkChannel, loaded.Frequency, loaded.Band, loaded.LongSpanCodeSearch, loaded.Vsg_Awgn });
        }
    }
}
