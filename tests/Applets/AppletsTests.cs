/*
 * xUnit tests that load the applets through ExtensionDiscovery from the test assembly's folder and
 * check their node trees. They then drive the applets' static VISA readers and WinForms dialogs
 * against a RecordingSession, which answers queries from its Replies dictionary and collects
 * written commands in Sent. Each instrument test must call Connect first, so that the session is
 * installed and VisaMain is connected, and it ends with VisaMain.Disconnect. Because the readers,
 * flags and form instances are static, a test presets every value it later asserts on, and it
 * restores the culture and event handlers it changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CombiView.Tests.Cellular;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.WcdmaBs;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg;
using Xunit;
using ZWaveDetectedData = Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.UI.frmDetectedData;

namespace CombiView.Tests.Applets
{
    /// <summary>
    /// The applets 007-011 as the Manager discovers them, their readers over the VISA session and
    /// their WinForms dialogs. One class: VisaMain and NIVISA are static.
    /// </summary>
    public class AppletsTests
    {
        /// <summary>
        /// VISA resource string that Connect passes to VisaMain.Connect; Connect asserts that the
        /// connection succeeds.
        /// </summary>
        private const string Resource = "TCPIP0::localhost::inst0::INSTR";

        /// <summary>
        /// Expected trees in the format Tree produces. For example, "FM Audio Applet[FM Audio
        /// (Ver)*]" is a root that cannot be launched, with one launchable child whose version has
        /// been normalised.
        /// </summary>
        private static readonly string[] Applets =
        {
            "FM Audio Applet[FM Audio (Ver)*]",
            "IEEE802.15.4 Application Applet[LR-WPAN (Ver)[IEEE802.15.4*]]",
            "Small Cell Application Applet[Small Cell (Ver)[WCDMA BS*,LTE FDD DL*]]",
            "VectorSignalGenerator Applet[Vector Signal Generator (Ver)*]",
            "Z-Wave Application Applet[Z-Wave (Ver)[Z-Wave*]]",
        };

        /// <summary>
        /// Points the shared discovery singleton at the test assembly's directory, so applet
        /// assemblies must sit beside it, and returns its extensions as a list.
        /// </summary>
        private static List<AppletEntryPoint> Discover()
        {
            var discovery = ExtensionDiscovery<AppletEntryPoint>.GetInstance;
            discovery.InitializeFolder(Path.GetDirectoryName(typeof(AppletsTests).Assembly.Location));
            return discovery.Extensions.ToList();
        }

        /// <summary>
        /// Yields every descendant depth-first in pre-order, without the node itself, so callers
        /// prepend the root. For A[B[C],D] it yields B, C, D. Cast throws if any child is not an
        /// AppletNode.
        /// </summary>
        private static IEnumerable<AppletNode> Nodes(BaseAppletNode node)
        {
            return node.Applets.Cast<AppletNode>().SelectMany(child => new[] { child }.Concat(Nodes(child)));
        }

        /// <summary>
        /// "Name[child,child]", launchable nodes marked "*" and versions shown as "(Ver)".
        /// </summary>
        private static string Tree(AppletNode node)
        {
            // The regex needs the colon, so "Small Cell (Ver:x)" becomes "Small Cell (Ver)", while
            // a bare "(Ver)" is left as it stands.
            string name = Regex.Replace(node.Name, @"\(Ver:[^)]*\)", "(Ver)") + (node.CanBeLaunched ? "*" : "");
            // Children are joined in their stored order, so a tree only matches an entry in
            // Applets if its children come in the same order.
            return node.Applets.Count == 0 ? name : name + "[" + string.Join(",", node.Applets.Cast<AppletNode>().Select(Tree)) + "]";
        }

        private static RecordingSession Connect()
        {
            // The session is installed before VisaMain.Connect, so the connection is made with
            // recording already in place.
            RecordingSession session = RecordingSession.Install();
            // Set explicitly because VisaMain is static and would otherwise keep whatever an
            // earlier test left.
            VisaMain.IsDebugConnect = false;
            Assert.True(VisaMain.Connect(Resource));
            return session;
        }

        [Fact]
        public void EachAppletIsDiscoveredWithItsNodeTree()
        {
            List<AppletEntryPoint> applets = Discover();

            // Subset checks that the second set lies within the first. So all five expected trees
            // must appear among the discovered applets, while extra applets are allowed.
            Assert.Subset(new HashSet<string>(applets.Select(Tree)), new HashSet<string>(Applets));
            // The Manager keys its dictionaries on applet names and on the identities of all nodes.
            Assert.Equal(applets.Count, applets.Select(applet => applet.Name).Distinct().Count());
            // Identities of every discovered node, including nodes of applets this test does not
            // expect.
            List<Guid> all = applets.SelectMany(applet => new[] { applet }.Concat(Nodes(applet))).Select(node => node.Identity).ToList();
            IEnumerable<AppletNode> ours = applets.Where(applet => Applets.Contains(Tree(applet))).SelectMany(applet => new[] { applet }.Concat(Nodes(applet)));
            // Each node of the five expected trees must occur exactly once in the full list, so a
            // clash inside one tree or with any other applet fails the test.
            Assert.All(ours, node => Assert.Single(all, node.Identity));
        }

        [Fact]
        public void FmAudioReadsTheX02OptionFromTheSystemInfo()
        {
            RecordingSession session = Connect();
            session.Replies["sysinfo? 7"] = "001,102";
            // Preset to false so that the assertion shows LoadX02Enabled set the static flag from
            // the reply, not a value left by another test.
            VisaFmAudio.IsX02Enabled = false;

            VisaFmAudio.LoadX02Enabled();

            Assert.True(VisaFmAudio.IsX02Enabled);
            VisaMain.Disconnect();
        }

        [Fact]
        public void LrWpanReadsWhichMeasurementsAreSelected()
        {
            RecordingSession session = Connect();
            session.Replies["CONF:LRWP:SEL:MOD?"] = "1";
            session.Replies["CONF:LRWP:SEL:PSDM?"] = "1";
            // The leading space must still read as On. Queries left unanswered are expected to
            // come back Off.
            session.Replies["CONF:LRWP:SEL:PMON?"] = " 1";
            // Each variable starts opposite to its expected result, so every ref output must be
            // written for the test to pass.
            OnOffSelector mod = OnOffSelector.Off, rate = OnOffSelector.On, psd = OnOffSelector.Off, cons = OnOffSelector.On, pvt = OnOffSelector.On, data = OnOffSelector.On, pmon = OnOffSelector.Off;

            Assert.True(VisaIEEE802_15_4.GetAllMeasItems(ref mod, ref rate, ref psd, ref cons, ref pvt, ref data, ref pmon));

            Assert.Equal(new[] { OnOffSelector.On, OnOffSelector.Off, OnOffSelector.On, OnOffSelector.Off, OnOffSelector.Off, OnOffSelector.Off, OnOffSelector.On },
                         new[] { mod, rate, psd, cons, pvt, data, pmon });
            VisaMain.Disconnect();
        }

        [Fact]
        public void MeasurementResultsKeepTheReplysDecimalPointUnderACommaCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // Under de-DE the decimal separator is a comma, so a culture-sensitive parse would
                // not yield 2.5 from "2.5".
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                // Fully qualified because the Sample namespace is not imported. Per the
                // assertions, fields 3 to 5 of the reply map to occupied bandwidth ave, max and
                // min.
                var lrWpan = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.Sample.MeasurementResult("OFF,ON,2.5,3.75,1.25,OFF,OFF");
                var wcdmaBs = new VisaWcdmaBs.MeasurementResult("OFF,ON,2.5,3.75,1.25,OFF,OFF,OFF");

                Assert.Equal(new[] { 2.5, 3.75, 1.25 }, new[] { lrWpan.Occupied_Bandwidth_Hz_ave, lrWpan.Occupied_Bandwidth_Hz_max, lrWpan.Occupied_Bandwidth_Hz_min });
                Assert.Equal(2.5, wcdmaBs.Occupied_Bandwidth_Hz_ave);
            }
            finally
            {
                // Restored in finally so that later tests never run under the German culture, even
                // after a failed assertion.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WcdmaBsParsesTheAllMeasReplyBlockByBlock()
        {
            RecordingSession session = Connect();
            // Modulation analysis 1..27, occupied bandwidth off, SEM 101..120 and its judgement,
            // ACLR off, then the rest of the modulation analysis 201..214.
            Func<int, int, string> values = (first, count) => string.Join(",", Enumerable.Range(first, count));
            // Each block starts with its ON/OFF flag. An OFF block carries no values, and the SEM
            // block ends with its judgement, so the parser must skip OFF blocks without consuming
            // fields.
            session.Replies["ALLMEAS?"] = "ON," + values(1, 27) + ",OFF,ON," + values(101, 20) + ",PASS,OFF,ON," + values(201, 14);

            VisaWcdmaBs.MeasurementResult result = VisaWcdmaBs.GetAllMeasurementResult();

            // 1, 2 and 3 fill the Tx power ave, max and min, and 27, the last value of the first
            // block, lands in the relative code domain error min.
            Assert.Equal(new[] { 1d, 2d, 3d, 27d }, new[] { result.Tx_Power_dBm_ave, result.Tx_Power_dBm_max, result.Tx_Power_dBm_min, result.Relative_Code_Domain_Error_min });
            // The occupied bandwidth block is OFF, so its values are NaN rather than zero.
            Assert.True(double.IsNaN(result.Occupied_Bandwidth_Hz_ave));
            // 101 and 102 are the first two SEM values, and 120 is the twentieth and last.
            Assert.Equal(new[] { 101d, 102d, 120d }, new[] { result.Range_E_minus_range_dBm_ave, result.Range_E_minus_range_dB_ave, result.Range_E_plus_range_dB_ave });
            Assert.Equal("PASS", result.SEM_judgement);
            Assert.True(double.IsNaN(result.minus_10_MHz_ave));
            // Values 201, 207, 208 and 211 are the 1st, 7th, 8th and 11th fields of the final
            // block.
            Assert.Equal(new[] { 201d, 207d, 208d, 211d }, new[] { result.Peak_EVM_ave, result.Tx_Power_UnSync_dBm_cur, result.Scrambling_Code, result.Parameters_of_Peak_Code_Domain_Error_Slot });
            VisaMain.Disconnect();
        }

        [Fact]
        public void LteReadsARisingTriggerEdgeAsTheRiseItem()
        {
            RecordingSession session = Connect();
            // The panel sends "TRIG:SLOP POS" for "Rise" and selects the reply by display text.
            session.Replies["TRIG:SLOP?"] = "POS";

            Assert.Equal("Rise", VisaLte.GetTriggerEdge());
            VisaMain.Disconnect();
        }

        [Fact]
        public void VsgReadsTheGsmSlotConfiguration()
        {
            RecordingSession session = Connect();
            // The two fields come back in order, as number of slots and then position.
            session.Replies[":SOURce:GPRF:GENerator:GSM:WAVeform:SCONfig?"] = "3,5";
            int number, position;

            VisaVsg.GetGSMSlotconfiguration(out number, out position);

            Assert.Equal(new[] { 3, 5 }, new[] { number, position });
            VisaMain.Disconnect();
        }

        [Fact]
        public void VsgWaveformLoadThatTheInstrumentRefusesFails()
        {
            RecordingSession session = Connect();
            session.Replies[":SOURce:GPRF:GENerator:ARB:FILE:LOAD? \"WAVE_A\""] = "1";
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?"] = "2";
            // Every write now fails its status check, so the load adds no waveform.
            session.Replies["*ESR?"] = "16";
            // Both spellings of the error query get the same reply, so the status check sees an
            // error whichever one it sends.
            session.Replies["SYSERRALL?"] = session.Replies[":SYSTem:ERRor:ALL?"] = "-200,Execution error";
            // Preset to true so that the false result must come from LoadWaveform itself.
            bool loaded = true;

            // The lambda captures the result, because the call runs inside DismissingBoxes.
            RecordingSession.DismissingBoxes(() => loaded = VisaVsg.LoadWaveform("WAVE_A"));

            Assert.False(loaded);
            VisaMain.Disconnect();
        }

        [Fact]
        public void ZWaveDataTableShowsTheChosenDataType()
        {
            RecordingSession session = Connect();
            session.Replies["FETC:ZWAV:DATA:BIT?"] = "0,1,1";
            // Forty symbol values in total, which is twenty "1,0" pairs.
            session.Replies["FETC:ZWAV:DATA:SYMB?"] = string.Join(",", Enumerable.Repeat("1,0", 20));
            using (var form = new ZWaveDetectedData())
            {
                // As the Data Table segment opens it.
                ZWaveDetectedData.FormDetectedDataInstance = form;
                // The data type is set before Show, so the first render already uses the bit
                // reply.
                form.SetCurrentDataType("Bit");
                form.Show();
                RichTextBox table = (RichTextBox)form.Controls.Find("rtbDataTable", true).Single();
                // Commas are dropped and the row is prefixed with a four-digit offset.
                Assert.Equal("0000 : 011\n", table.Text);

                form.ChangeCurrentDataType("Symbol");

                // Symbols wrap after 32 values, so 40 values give one full row at 0000 and eight
                // more at 0032.
                Assert.Equal("0000 : " + string.Concat(Enumerable.Repeat("10", 16)) + "\n0032 : 10101010\n", table.Text);
            }
            VisaMain.Disconnect();
        }

        [Fact]
        public void PortBroadcastChooserReturnsTheTickedPorts()
        {
            // Port 3 is pre-ticked through the property before the dialog opens.
            var form = new frmBroadcast { checkbox3 = true };
            // The handler runs once the dialog is visible. It ticks port 7 and clicks Set, which
            // must close the dialog, or ShowDialog would never return.
            form.Shown += (sender, e) =>
            {
                ((CheckBox)form.Controls.Find("checkBox_port7", true).Single()).Checked = true;
                ((Button)form.Controls.Find("btnSet", true).Single()).PerformClick();
            };

            form.ShowDialog();

            string output;
            form.Get_OutputPort(out output);
            // Each ticked port is prefixed with a comma, including the first one.
            Assert.Equal(",PORT3,PORT7", output);
            bool[] ports = new bool[12];
            form.Save_Checkboxes(out ports[0], out ports[1], out ports[2], out ports[3], out ports[4], out ports[5], out ports[6], out ports[7], out ports[8], out ports[9], out ports[10], out ports[11]);
            // The flags are zero-based, so ports 3 and 7 appear at indices 2 and 6.
            Assert.Equal(new[] { 2, 6 }, Enumerable.Range(0, 12).Where(i => ports[i]));
        }

        [Fact]
        public void PacketTransmitterSendsTheSequenceTheUserBuilt()
        {
            RecordingSession session = Connect();
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?"] = "2";
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:NAME? 1"] = "WAVE_A";
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:NAME? 2"] = "WAVE_B";
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:COUNt? \"WAVE_B\""] = "1";
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern? \"WAVE_B\",1"] = "4";
            session.Replies[":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:NAME? \"WAVE_B\",4"] = "OQPSK";
            // Per the assertions, the sequence output uses PORT3, the second port of this reply.
            session.Replies[":ROUTe:PORT:CONNect:DIRection?"] = "PORT1,PORT3";
            session.Replies[":SOUR:GPRF:GEN:ARB:WAV:SCL:RATE?"] = "20000000";
            // As the LR-WPAN and Z-Wave VSG segments leave them.
            frmPacketTransmitter.FormPacketCenterFreq = 2440;
            frmPacketTransmitter.FormPacketLevel = -10;
            frmPacketTransmitter.FormPacketWaveName = "WAVE_B";
            frmPacketTransmitter.FormPacketPattern = "4:OQPSK";
            var form = new frmPacketTransmitter();
            // Registered as the segments do it. The assertion at the end expects Close to clear it
            // again.
            frmPacketTransmitter.FormPacketTransmitterInstance = form;
            form.Show();
            // Mono paints the row numbers with an unset inherited row font; without a handler that
            // paint error would close every form. Click handlers still throw into the test.
            System.Threading.ThreadExceptionEventHandler ignorePaint = (sender, e) => { };
            Application.ThreadException += ignorePaint;
            Func<string, Button> button = name => (Button)form.Controls.Find(name, true).Single();

            // A first packet at the segment's level (selecting the new row empties the box, so it is
            // typed again), then a second row that copies it.
            button("buttonAddRow").PerformClick();
            form.Controls.Find("textBoxLevel", true).Single().Text = "-10";
            button("buttonApplyRow").PerformClick();
            button("buttonAddRow").PerformClick();
            // Start sends the whole sequence, which must include the commands asserted below.
            button("buttonStart").PerformClick();
            form.Close();
            // ThreadException is static, so the handler is removed before the asserts to keep it
            // from affecting other tests.
            Application.ThreadException -= ignorePaint;

            // Both rows carry the segment's 2440 MHz, formatted with six decimals.
            Assert.Contains(":SOUR:GPRF:GEN:SEQ:RX:FREQ:ALL 1, 2440.000000MHZ,2440.000000MHZ", session.Sent);
            Assert.Contains(":SOUR:GPRF:GEN:SEQ:RX:OUTP:STAT:ALL 1,PORT3,PORT3", session.Sent);
            Assert.Contains(":SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,2,'WAVE_B',4", session.Sent);
            Assert.Contains(":SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,4,'WAVE_B',4", session.Sent);
            // Each row index gets its own level command, and row 2 shows the copied -10 dBm.
            Assert.Contains(":SOUR:GPRF:GEN:SEQ:RX:LEV 1, 1, -10DBM", session.Sent);
            Assert.Contains(":SOUR:GPRF:GEN:SEQ:RX:LEV 1, 2, -10DBM", session.Sent);
            Assert.Null(frmPacketTransmitter.FormPacketTransmitterInstance);
            VisaMain.Disconnect();
        }
    }
}
