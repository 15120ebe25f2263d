using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.SrwApplet
{
    /// <summary>
    /// The SRW applet 012 as the Manager finds it and as its Bluetooth/WLAN node creates it on a simulated session.
    /// Each test uses its own serial number: SRWApplet.Create keeps one applet per instrument.
    /// </summary>
    public class SrwAppletTests
    {
        private const string Idn = "Rendalor,MT8870A,6201234567,1.0";

        /// <summary>
        /// An instrument manager of the test assembly's version, below the 1.6.11 the applet requires.
        /// </summary>
        private sealed class OldInstrumentManager : InstrumentManager
        {
            public OldInstrumentManager()
                : base("MT8870A", "Old MT8870A manager", "Rendalor", "MT8870")
            {
            }

            public override void Initialize(IManagerConfig managerConfig)
            {
            }
        }

        /// <summary>
        /// The applet's segment list as the factory sees it: every segment is the first one.
        /// </summary>
        private sealed class OneSegment : ISegmentContainer
        {
            public int GetIndex(CaptureSegment captureSegment) { return 1; }

            public int GetCount() { return 1; }
        }

        /// <summary>
        /// Runs create while closing each message box it shows; returns their captions.
        /// </summary>
        private static List<string> ClosingMessageBoxes(Action create)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                create();
            }

            return captions;
        }

        [Fact]
        public void TheManagerDiscoversTheApplet()
        {
            var discovery = ExtensionDiscovery<AppletEntryPoint>.GetInstance;
            discovery.InitializeFolder(Path.GetDirectoryName(typeof(SRWApplet).Assembly.Location));

            AppletEntryPoint applet = Assert.Single(discovery.Extensions, extension => extension.Name == "Short Range Wireless Applet");
            AppletNode node = Assert.IsAssignableFrom<AppletNode>(Assert.Single(applet.Applets));
            AppletNode bluetoothWlan = Assert.IsAssignableFrom<AppletNode>(Assert.Single(node.Applets));
            Assert.Equal("Bluetooth/WLAN", bluetoothWlan.Name);
            Assert.True(bluetoothWlan.CanBeLaunched);
            Assert.True(Assert.Single(applet.SupportedInstruments).IsRegularExpressionOf(Identity.Create(Idn)));
        }

        [Fact]
        public void CreateRefusesAnInstrumentManagerOlderThanRequired()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234568,1.0");
            identity.InstrumentManager = new OldInstrumentManager();
            SRWApplet applet = null;

            List<string> captions = ClosingMessageBoxes(() => applet = SRWApplet.Create(Mt8870xSrw.Create(new FakeMT8870x(identity), identity)));

            Assert.Equal(new[] { "Incompatible MT8870A Instrument Manager" }, captions);
            // Refused before the instrument is asked anything.
            Assert.Null(applet.SrwApplicationVersion);
            Assert.Null(applet.CaptureConfig);
        }

        [Fact]
        public void CreateRefusesTheSimulatorThatHoldsNoSrwLicence()
        {
            // As the Manager hands it on: the identity names the MT8870A instrument manager that found it.
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234569,1.0");
            identity.InstrumentManager = new Rendalor.SELNOVAN.CombiView.MT8870xManager.MT8870xManager();

            using (Mt8870xSrw mt8870xSrw = Mt8870xSrw.Create(new FakeMT8870x(identity), identity))
            {
                InvalidOperationException error = null;
                List<string> captions = ClosingMessageBoxes(() => error = Assert.Throws<InvalidOperationException>(() => SRWApplet.Create(mt8870xSrw)));

                // The versions of the framework and of the instrument manager pass without a message.
                Assert.Empty(captions);
                Assert.StartsWith("The SRW applet cannot be launched because the following license is required:", error.Message);
                Assert.Contains("SRW Application (MX887002A)", error.Message);
                // Nothing is kept for the instrument, so the next launch checks the licences again.
                Assert.Throws<InvalidOperationException>(() => SRWApplet.Create(mt8870xSrw));
            }
        }

        [Fact]
        public void LoadDataFromFileReportsAFileWithNoRowsAsAnIOException()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234570,1.0");
            string fileName = Path.GetTempFileName();
            using (Mt8870xSrw mt8870xSrw = Mt8870xSrw.Create(new FakeMT8870x(identity), identity))
            {
                var table = new SrwPathLossTable(1, "Table 1", new PathLossControl(mt8870xSrw));
                var entry = Assert.Single(table.Entries);

                Assert.Throws<IOException>(() => table.LoadDataFromFile(fileName));
                Assert.Same(entry, Assert.Single(table.Entries));
            }

            File.Delete(fileName);
        }

        [Fact]
        public void ConstellationDataHoldsTheRowsUnderTheHeaderOnly()
        {
            // The short header form (standard, bandwidth, MCS, length, packets) holds four numbers
            // in a row, as many as a data row of two packets.
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(fileName, "N,20,7,1000,2\r\n0.5,-0.5,1.5,-1.5\r\n0.25,-0.25,1.25,-1.25\r\n");

            var dataFile = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator.ConstellationDataFile(fileName);
            Assert.Equal(2, dataFile.NumberOfPackets);
            // Two rows of four values, column by column.
            Assert.Equal(new double[] { 0.5, 0.25, -0.5, -0.25, 1.5, 1.25, -1.5, -1.25 },
                         (double[])dataFile.GetConstellationData().ToVector(MathWorks.MATLAB.NET.Arrays.MWArrayComponent.Real));

            File.Delete(fileName);
        }

        [Fact]
        public void SwitchingTheEvmLengthToFullPacketRestoresTheLastValidLength()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234571,1.0");
            using (Mt8870xSrw mt8870xSrw = Mt8870xSrw.Create(new FakeMT8870x(identity), identity))
            {
                CaptureSegment segment = CaptureSegmentFactory.Create(mt8870xSrw).CreateSegment(WirelessStandard.WLan_A, new OneSegment());
                WlanOfdmEvmMeasurement evmMeasurement = segment.Measurements.OfType<WlanOfdmEvmMeasurement>().First();
                var settings = new WlanOfdmEvmAnalysisSettings(evmMeasurement) { AnalysisLengthMode = WlanEvmAnalysisLengthMode.User };

                settings.AnalysisLength = 40;
                // Two lengths below the 16 symbols allowed, one after the other.
                settings.AnalysisLength = 0;
                settings.AnalysisLength = 5;
                settings.AnalysisLengthMode = WlanEvmAnalysisLengthMode.FullPacket;

                Assert.Equal(40, evmMeasurement.AnalysisLength);
                Assert.Equal(string.Empty, settings["AnalysisLength"]);
            }
        }

        [Fact]
        public void ACaptureOnASingleAutoIdOfdmSegmentSuitsAConstellationDataFile()
        {
            MU887000xIdentity identity = MU887000xIdentity.CreateSimulated("Rendalor,MT8870A,6201234573,1.0");
            var instrument = new FakeMT8870x(identity);
            // One auto-ID OFDM segment, which finds an 802.11ax packet of MCS 7 in the capture.
            instrument.Write("CONF:SRW:SEGM:APP AUTOOFDM");
            instrument.Write("CONF:SRW:WLAX:MCS 7");
            using (Mt8870xSrw mt8870xSrw = Mt8870xSrw.Create(instrument, identity))
            {
                var captureConfig = new CaptureConfig(mt8870xSrw, new PathLossControl(mt8870xSrw), new Mt8870xOptions(true), new Version(1, 0));
                var captureControl = new CaptureControl(mt8870xSrw, captureConfig, null);
                // The folder the generator lists its files from.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Rendalor\\CombiView\\SRWApplet\\CompositeMIMO\\");
                var generator = new ReferenceFileGenerator(mt8870xSrw, captureConfig, captureControl);

                // The capture ends as the instrument's service request would end it.
                typeof(CaptureControl).GetProperty("MeasurementsFinished", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(captureControl, true);

                Assert.Equal(ConstellationDataStatus.valid, generator.ConstellationDataStatus);
            }
        }

        [Fact]
        public void AStoredCtePacketTypeFallsBackToBleWhenTheOptionVersionLacksCte()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234572,1.0");
            int option = WlanSTATSRWVERS.TB_160MHz_option;
            WlanSTATSRWVERS.TB_160MHz_option = 20050;
            try
            {
                using (Mt8870xSrw mt8870xSrw = Mt8870xSrw.Create(new FakeMT8870x(identity), identity))
                {
                    var segment = (BleSegment)CaptureSegmentFactory.Create(mt8870xSrw).CreateSegment(WirelessStandard.BluetoothLowEnergy, new OneSegment());
                    segment.PacketType = BlePacketType.B2LEC;

                    var settings = new BleSegmentSettings(segment);

                    Assert.Contains(BlePacketType.B2LEC, settings.PacketType.RemovedValues);
                    Assert.Equal(BlePacketType.B1LE, settings.PacketType.CurrentValue);
                    Assert.Equal(BlePacketType.B1LE, segment.PacketType);
                    Assert.True(settings.BleCTEType_IsHidden_);
                }
            }
            finally
            {
                WlanSTATSRWVERS.TB_160MHz_option = option;
            }
        }
    }
}
