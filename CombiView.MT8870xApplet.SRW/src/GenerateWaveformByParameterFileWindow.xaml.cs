/*
 * Runs a batch of waveform generations from a comma-separated parameter file, one generation per
 * row whose first column names a supported WLAN or Bluetooth standard. The browse handler puts the
 * chosen path in the text box. CountValidLine and the generate handler each reread the file from
 * that path, so the total in "done/total" comes from the same row test the loop uses. The generate
 * handler passes each row to a per-standard method that reads columns by fixed position, turns
 * text into numbers and enum values, and calls the matching generation method on the
 * PacketGeneratorWindow given to the constructor. Work runs on the UI thread, with DoEvents
 * pumping the dispatcher between rows so progress repaints, and the batch stops at the first
 * result whose error code is nonzero.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// GenerateWaveformByParameterFileWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class GenerateWaveformByParameterFileWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The Parse helpers below cast this into their enum when the text matches none of their
        /// cases, so an unknown word becomes an out-of-range enum value instead of an exception,
        /// and that value is passed on unchanged to the generation call.
        /// </summary>
        private const int InvalidEnumValue = -999;

        /// <summary>
        /// Every generation call goes through this window; it is set once in the constructor and
        /// used by each Execute method below.
        /// </summary>
        private PacketGeneratorWindow packetGeneratorWindow;

        public event PropertyChangedEventHandler PropertyChanged;

        public GenerateWaveformByParameterFileWindow(PacketGeneratorWindow packetGeneratorWindow)
        {
            // InitializeComponent builds the named XAML elements, so it must run before any
            // handler touches textBoxParameterFile or the progress controls.
            InitializeComponent();
            this.packetGeneratorWindow = packetGeneratorWindow;
            // With DataContext set to the window itself, XAML bindings resolve against this
            // class's own members and listen on PropertyChanged.
            this.DataContext = this;
        }

        /// <summary>
        /// Parameter file 選択ボタンクリック イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleBrowseButtonClick(object sender, RoutedEventArgs e)
        {
            // This is the Windows Forms dialog, so its ShowDialog result is compared with the
            // Forms DialogResult rather than a WPF nullable bool.
            OpenFileDialog filedialog = new OpenFileDialog();
            // The all-files entry lets a file with any extension be picked; its contents are split
            // and matched the same way regardless.
            filedialog.Filter = "Parameter File(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            filedialog.Title = "Select Parameter File";
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing elsewhere does not change how relative paths resolve.
            filedialog.RestoreDirectory = true;
            if (filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The path must be in the text box before CountValidLine runs, because that method
                // takes its file path from textBoxParameterFile.Text.
                textBoxParameterFile.Text = filedialog.FileName;
                // Resets the bar, since an earlier run may have left it at its last percentage.
                progressBarProgress.Value = 0.0;
                progressBarProgress.Value = 0.0;
                // Shows "0/N" with N from CountValidLine; for example a file with one header row
                // and three supported rows shows "0/3".
                labelProgressValue.Content = "0/" + CountValidLine().ToString();
                // The file label stays empty until a generation pass reaches a row.
                labelProgressFile.Content = "";
            }
        }

        /// <summary>
        /// Generate ボタンクリック イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleGenerateButtonClick(object sender, RoutedEventArgs e)
        {
            // Holds the result of the latest generation call; rows that match no case leave it
            // unchanged, and it is tested after every row.
            MatlabError matlabError = new MatlabError();
            // Denominator for progress, counted with the same standard names as the switch below,
            // so the two lists must change together.
            int validLine = CountValidLine();
            int countGenerated = 0;
            string parameterFilePath = textBoxParameterFile.Text;
            // The file is read again here from whatever path the text box holds when Generate is
            // pressed, not from the copy CountValidLine read.
            string[] lines = System.IO.File.ReadAllLines(parameterFilePath);
            foreach (var line in lines)
            {
                // Fields are split at every comma with no quote handling, so no value can contain
                // a comma; a blank line yields one empty field and falls to the default case.
                var cols = line.Split(',');
                // Set before the row is generated, so it reflects rows finished so far; integer
                // division gives a whole percent, e.g. 2 of 3 rows done gives 2*100/3 = 66, and
                // the zero test avoids dividing by zero when no row is recognized.
                progressBarProgress.Value = validLine == 0 ? 0 : countGenerated * 100 / validLine;
                labelProgressValue.Content = countGenerated.ToString() + "/" + validLine.ToString();
                // Column 2 is read before the row type is checked, so a blank or short line shows
                // an empty file name.
                labelProgressFile.Content = cols.Length > 2 ? cols[2] : "";
                // Lets the dispatcher render the updated bar and labels before the synchronous
                // generation call below holds the UI thread.
                DoEvents();

                // Standard names match exactly and case-sensitively; any other first column, such
                // as a header row, is skipped without being counted.
                switch (cols[0])
                {
                    case "802.11b":
                        matlabError = GenerateWaveformByParameterFileExecute80211b(cols);
                        // The count rises before the error test, so a row that fails is still
                        // included in the "done" figure.
                        countGenerated++;
                        break;

                    case "802.11a/g":
                        matlabError = GenerateWaveformByParameterFileExecute80211ag(cols);
                        countGenerated++;
                        break;

                    case "802.11n (SISO)":
                        matlabError = GenerateWaveformByParameterFileExecute80211nSISO(cols);
                        countGenerated++;
                        break;

                    case "802.11n (MIMO)":
                        matlabError = GenerateWaveformByParameterFileExecute80211nMIMO(cols);
                        countGenerated++;
                        break;

                    case "802.11ac (SISO)":
                        matlabError = GenerateWaveformByParameterFileExecute80211acSISO(cols);
                        countGenerated++;
                        break;

                    case "802.11ac (MIMO)":
                        matlabError = GenerateWaveformByParameterFileExecute80211acMIMO(cols);
                        countGenerated++;
                        break;

                    case "802.11ac (80+80)":
                        matlabError = GenerateWaveformByParameterFileExecute80211ac80p80(cols);
                        countGenerated++;
                        break;

                    case "802.11ax (SISO)":
                        matlabError = GenerateWaveformByParameterFileExecute80211axSISO(cols);
                        countGenerated++;
                        break;

                    case "802.11ax (MIMO)":
                        matlabError = GenerateWaveformByParameterFileExecute80211axMIMO(cols);
                        countGenerated++;
                        break;

                    case "802.11be":
                        matlabError = GenerateWaveformByParameterFileExecute80211be(cols);
                        countGenerated++;
                        break;

                    case "802.11p":
                        matlabError = GenerateWaveformByParameterFileExecute80211p(cols);
                        countGenerated++;
                        break;

                    case "Bluetooth":
                        matlabError = GenerateWaveformByParameterFileExecuteBluetooth(cols);
                        countGenerated++;
                        break;

                    case "Bluetooth EDR":
                        matlabError = GenerateWaveformByParameterFileExecuteBluetoothEDR(cols);
                        countGenerated++;
                        break;

                    case "Bluetooth Low Energy":
                        matlabError = GenerateWaveformByParameterFileExecuteBluetoothLowEnergy(cols);
                        countGenerated++;
                        break;

                    default:
                        break;
                }

                // Any nonzero Code counts as failure; the dialog text is built from the fields of
                // the returned MatlabError.
                if (matlabError.Code != 0)
                {
                    var sb = "";
                    // Lines are joined with "\r\n" so each field shows on its own line in the
                    // dialog.
                    sb += "Wireless Standard = " + cols[0] + "\r\n";
                    sb += "File Name = " + cols[2] + "\r\n";
                    sb += "Error Code = " + matlabError.Code.ToString() + "\r\n";
                    sb += "Identifier = " + matlabError.Identifier + "\r\n";
                    sb += "Message = " + matlabError.Message;
                    // The Forms MessageBox blocks until dismissed, so the loop does not continue
                    // while it is open.
                    System.Windows.Forms.MessageBox.Show(sb, "File Generation Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // Ends the batch at the first failing row; later rows are not generated, and
                    // the update after the loop shows how many were attempted.
                    break;
                }
            }

            // Final update after the loop, so a full run ends with countGenerated equal to
            // validLine, e.g. "3/3" at 100.
            progressBarProgress.Value = validLine == 0 ? 0 : countGenerated * 100 / validLine;
            labelProgressValue.Content = countGenerated.ToString() + "/" + validLine.ToString();
        }

        /// <summary>
        /// WLAN 802.11b 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211b(string[] cols)
        {
            // Column layout: 1 modulation type, 2 short preamble, 3 load location, 4 MAC payload
            // length, 5 PSDU data, 6 data rate text, 7 PSDU length, 8 RF gate timing, 9 file name,
            // 10 loop-back file name, 11 memory size, 12 memory start address; a row with fewer
            // than 13 fields throws IndexOutOfRangeException.
            var modType = cols[1];
            var shortPreamble = cols[2];
            var loadLocation = cols[3];
            // int.Parse throws FormatException on text that is not a plain integer, and no method
            // in this file catches it, so one bad number ends the batch with an exception rather
            // than the error dialog.
            var macPayloadLength = int.Parse(cols[4]);
            var psduData = cols[5];
            var dataRateString = cols[6];
            var psduLength = int.Parse(cols[7]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[8]);
            var fileName = cols[9];
            var loopBackFileName = cols[10];
            // Memory size and start address stay as text and are passed through without parsing.
            var wfmMemorySize = cols[11];
            var wfmMemoryStartAddress = cols[12];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateBWaveform(modType, shortPreamble, loadLocation, macPayloadLength, psduData, dataRateString, psduLength, rfGateTimingMode, fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress);
            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11a/g 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211ag(string[] cols)
        {
            // Column layout: 1 modulation type, 2 waveform name, 3 load location, 4 PSDU length, 5
            // data rate, 6 seed, 7 RF gate timing, 8 file name, 9 loop-back file name, 10 memory
            // size, 11 start address; at least 12 fields.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            // Unlike the 802.11b row, the data rate here must be integer text.
            var dataRate = int.Parse(cols[5]);
            var seed = int.Parse(cols[6]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[7]);
            var fileName = cols[8];
            var loopBackFileName = cols[9];
            var wfmMemorySize = cols[10];
            var wfmMemoryStartAddress = cols[11];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateSisoAgWaveform(modType, waveformName, loadLocation, psduLength, dataRate, seed, rfGateTimingMode, fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress);
            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11n SISO 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211nSISO(string[] cols)
        {
            // Needs at least 17 fields: MCS index and data rate at 5 and 6, A-MPDU at 7, encoding
            // at 8, short guard interval at 9, then the integer at 10, gate timing at 11 and
            // smoothing at 12 before the file and memory fields.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var mcsIndex = int.Parse(cols[5]);
            var dataRate = int.Parse(cols[6]);
            var ampdu = cols[7];
            // Anything other than "BCC" or "LDPC" becomes the invalid enum value rather than an
            // error here.
            var encoding = ParsePacketEncoding(cols[8]);
            var shortGuardInterval = cols[9];
            var minStbcPpdderata = int.Parse(cols[10]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[11]);
            // Smoothing must read exactly "On" or "Off".
            var smoothing = ParseSmoothingState(cols[12]);
            var fileName = cols[13];
            var loopBackFileName = cols[14];
            var wfmMemorySize = cols[15];
            var wfmMemoryStartAddress = cols[16];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateSisoNWaveform(modType, waveformName, loadLocation, psduLength, mcsIndex, dataRate, ampdu, encoding, shortGuardInterval,
                                                                      minStbcPpdderata, rfGateTimingMode, smoothing, fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress);

            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11n MIMO 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211nMIMO(string[] cols)
        {
            // Needs at least 18 fields; compared with the SISO row, STBC, the interleaver text and
            // the spatial stream count take columns 9 to 11, and gate timing and smoothing follow
            // at 12 and 13.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var mcsIndex = int.Parse(cols[5]);
            var dataRate = int.Parse(cols[6]);
            var ampdu = cols[7];
            var encoding = ParsePacketEncoding(cols[8]);
            var stbc = ParseStbcState(cols[9]);
            var dataStreamInterleaver = cols[10];
            var numberOfSpatialStreams = int.Parse(cols[11]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[12]);
            var smoothing = ParseSmoothingState(cols[13]);
            var fileName = cols[14];
            var loopBackFileName = cols[15];
            var wfmMemorySize = cols[16];
            var wfmMemoryStartAddress = cols[17];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateMimoNWaveform(modType, waveformName, loadLocation, psduLength, mcsIndex, dataRate, ampdu, encoding, stbc,
                                                                      dataStreamInterleaver, numberOfSpatialStreams, rfGateTimingMode, smoothing, fileName,
                                                                      loopBackFileName, wfmMemorySize, wfmMemoryStartAddress);

            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11ac SISO 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211acSISO(string[] cols)
        {
            // Needs at least 15 fields; column 6 holds the bandwidth as text such as "20" or
            // "80+80", converted by ParseChannelBandwidth.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var dataRate = int.Parse(cols[5]);
            var chBw = ParseChannelBandwidth(cols[6]);
            var ampdu = cols[7];
            var encoding = ParsePacketEncoding(cols[8]);
            var mcsIndex = int.Parse(cols[9]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[10]);
            var fileName = cols[11];
            var loopBackFileName = cols[12];
            var wfmMemorySize = cols[13];
            var wfmMemoryStartAddress = cols[14];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateSisoAcWaveform(modType, waveformName, loadLocation, psduLength, dataRate, chBw, ampdu, encoding, mcsIndex, rfGateTimingMode,
                                                                       fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress);
            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11ac MIMO 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211acMIMO(string[] cols)
        {
            // Needs at least 17 fields; STBC at 9, MCS index at 10 and spatial streams at 11 push
            // gate timing to column 12.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var dataRate = int.Parse(cols[5]);
            var chBw = ParseChannelBandwidth(cols[6]);
            var ampdu = cols[7];
            var encoding = ParsePacketEncoding(cols[8]);
            var stbc = ParseStbcState(cols[9]);
            var mcsIndex = int.Parse(cols[10]);
            var numberOfSpatialStreams = int.Parse(cols[11]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[12]);
            var fileName = cols[13];
            var loopBackFileName = cols[14];
            var wfmMemorySize = cols[15];
            var wfmMemoryStartAddress = cols[16];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateMimoAcWaveform(modType, waveformName, loadLocation, psduLength, dataRate, chBw, ampdu, encoding, stbc, mcsIndex,
                                                                       numberOfSpatialStreams, rfGateTimingMode, fileName, loopBackFileName, wfmMemorySize,
                                                                       wfmMemoryStartAddress);

            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11ac 80+80 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211ac80p80(string[] cols)
        {
            // This row has no bandwidth column, so A-MPDU sits at column 6 and every later field
            // is one column left of the 802.11ac MIMO layout; at least 16 fields.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var dataRate = int.Parse(cols[5]);
            var ampdu = cols[6];
            var encoding = ParsePacketEncoding(cols[7]);
            var stbc = ParseStbcState(cols[8]);
            var mcsIndex = int.Parse(cols[9]);
            var numberOfSpatialStreams = int.Parse(cols[10]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[11]);
            var fileName = cols[12];
            var loopBackFileName = cols[13];
            var wfmMemorySize = cols[14];
            var wfmMemoryStartAddress = cols[15];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.Generate80p80AcWaveform(modType, waveformName, loadLocation, psduLength, dataRate, ampdu, encoding, stbc, mcsIndex,
                                                   numberOfSpatialStreams, rfGateTimingMode, fileName, loopBackFileName, wfmMemorySize,
                                                   wfmMemoryStartAddress);
            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11ax SISO 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211axSISO(string[] cols)
        {
            // Bandwidth at column 6 is parsed as a plain integer such as "80", not through
            // ParseChannelBandwidth, so "80+80" throws here; guard interval and spatial streams
            // come last, at 15 and 16, after the memory fields; at least 17 fields.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var dataRate = int.Parse(cols[5]);
            var chBw = int.Parse(cols[6]);
            var ampdu = cols[7];
            var encoding = ParsePacketEncoding(cols[8]);
            var mcsIndex = int.Parse(cols[9]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[10]);
            var fileName = cols[11];
            var loopBackFileName = cols[12];
            var wfmMemorySize = cols[13];
            var wfmMemoryStartAddress = cols[14];
            var gi = int.Parse(cols[15]);
            var numberOfSpatialStreams = int.Parse(cols[16]);

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateSisoAxWaveform(modType, waveformName, loadLocation, psduLength, dataRate, chBw, ampdu, encoding, mcsIndex, rfGateTimingMode,
                                                                        fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress, gi, numberOfSpatialStreams);

            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11ax MIMO 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211axMIMO(string[] cols)
        {
            // Column layout is identical to the 802.11ac MIMO row, and the parsed values go to the
            // same GenerateMimoAcWaveform call.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var dataRate = int.Parse(cols[5]);
            var chBw = ParseChannelBandwidth(cols[6]);
            var ampdu = cols[7];
            var encoding = ParsePacketEncoding(cols[8]);
            var stbc = ParseStbcState(cols[9]);
            var mcsIndex = int.Parse(cols[10]);
            var numberOfSpatialStreams = int.Parse(cols[11]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[12]);
            var fileName = cols[13];
            var loopBackFileName = cols[14];
            var wfmMemorySize = cols[15];
            var wfmMemoryStartAddress = cols[16];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateMimoAcWaveform(modType, waveformName, loadLocation, psduLength, dataRate, chBw, ampdu, encoding, stbc, mcsIndex,
                                                                       numberOfSpatialStreams, rfGateTimingMode, fileName, loopBackFileName, wfmMemorySize,
                                                                       wfmMemoryStartAddress);

            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11be 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211be(string[] cols)
        {
            // Column layout is identical to the 802.11ax SISO row, and the parsed values go to the
            // same GenerateSisoAxWaveform call.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var psduLength = int.Parse(cols[4]);
            var dataRate = int.Parse(cols[5]);
            var chBw = int.Parse(cols[6]);
            var ampdu = cols[7];
            var encoding = ParsePacketEncoding(cols[8]);
            var mcsIndex = int.Parse(cols[9]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[10]);
            var fileName = cols[11];
            var loopBackFileName = cols[12];
            var wfmMemorySize = cols[13];
            var wfmMemoryStartAddress = cols[14];
            var gi = int.Parse(cols[15]);
            var numberOfSpatialStreams = int.Parse(cols[16]);

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateSisoAxWaveform(modType, waveformName, loadLocation, psduLength, dataRate, chBw, ampdu, encoding, mcsIndex, rfGateTimingMode,
                                                                        fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress, gi, numberOfSpatialStreams);

            return matlabError;
        }

        /// <summary>
        /// WLAN 802.11p 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecute80211p(string[] cols)
        {
            // Needs at least 13 fields; column 4 is the PSDU count and column 5 the measure
            // frequency, ahead of MCS index and PSDU length.
            var modType = cols[1];
            var waveformName = cols[2];
            var loadLocation = cols[3];
            var numPsdu = int.Parse(cols[4]);
            // double.Parse follows the current culture, so the decimal separator written in the
            // file must match the machine's regional settings.
            var measureFrequency = double.Parse(cols[5]);
            var mcsIndex = int.Parse(cols[6]);
            var psduLength = int.Parse(cols[7]);
            var rfGateTimingMode = ParseRFGateTimingMode(cols[8]);
            var fileName = cols[9];
            var loopBackFileName = cols[10];
            var wfmMemorySize = cols[11];
            var wfmMemoryStartAddress = cols[12];

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateSisoPWaveform(modType, waveformName, loadLocation, numPsdu, measureFrequency, mcsIndex, psduLength, rfGateTimingMode,
                                                    fileName, loopBackFileName, wfmMemorySize, wfmMemoryStartAddress);

            return matlabError;
        }

        /// <summary>
        /// Bluetooth 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecuteBluetooth(string[] cols)
        {
            // Needs at least 15 fields; the header fields in columns 5 to 12 must be decimal
            // integer text, since int.Parse with default settings rejects a "0x" prefix.
            var btPlatform = cols[1];
            var waveformName = cols[2];
            var btDevice = cols[3];
            var packetType = ParseBluetoothPacketType(cols[4]);
            var syncWord = int.Parse(cols[5]);
            var logicalTransportType = int.Parse(cols[6]);
            var flowControlIndicator = int.Parse(cols[7]);
            var llid = int.Parse(cols[8]);
            var flowIndicator = int.Parse(cols[9]);
            var payloadLengthInformation = int.Parse(cols[10]);
            var sourceAddress = int.Parse(cols[11]);
            var destinationAddress = int.Parse(cols[12]);
            var payloadData = cols[13];
            var rfGateTime = ParseRFGateTimingMode(cols[14]);

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateBluetoothWaveform(btPlatform, waveformName, btDevice, packetType, syncWord, logicalTransportType,
                                                                          flowControlIndicator, llid, flowIndicator, payloadLengthInformation,
                                                                          sourceAddress, destinationAddress, payloadData, rfGateTime);

            return matlabError;
        }

        /// <summary>
        /// Bluetooth EDR 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecuteBluetoothEDR(string[] cols)
        {
            // Same column layout as the plain Bluetooth row; only the generation call differs.
            var btPlatform = cols[1];
            var waveformName = cols[2];
            var btDevice = cols[3];
            var packetType = ParseBluetoothPacketType(cols[4]);
            var syncWord = int.Parse(cols[5]);
            var logicalTransportType = int.Parse(cols[6]);
            var flowControlIndicator = int.Parse(cols[7]);
            var llid = int.Parse(cols[8]);
            var flowIndicator = int.Parse(cols[9]);
            var payloadLengthInformation = int.Parse(cols[10]);
            var sourceAddress = int.Parse(cols[11]);
            var destinationAddress = int.Parse(cols[12]);
            var payloadData = cols[13];
            var rfGateTime = ParseRFGateTimingMode(cols[14]);

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateBluetoothEdrWaveform(btPlatform, waveformName, btDevice, packetType, syncWord, logicalTransportType,
                                                                          flowControlIndicator, llid, flowIndicator, payloadLengthInformation,
                                                                          sourceAddress, destinationAddress, payloadData, rfGateTime);

            return matlabError;
        }

        /// <summary>
        /// Bluetooth Low Energy 波形生成実行
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private MatlabError GenerateWaveformByParameterFileExecuteBluetoothLowEnergy(string[] cols)
        {
            // Needs at least 11 fields: access address and payload length at 5 and 6, payload data
            // at 7, gate timing at 8, LE coding scheme at 9, packet extension at 10.
            var btPlatform = cols[1];
            var waveformName = cols[2];
            var btDevice = cols[3];
            var packetType = ParseBluetoothPacketType(cols[4]);
            // Must be decimal text within the signed 32-bit range; a larger value makes int.Parse
            // throw OverflowException.
            var accessAddress = int.Parse(cols[5]);
            var payloadLength = int.Parse(cols[6]);
            var payloadData = cols[7];
            var rfGateTimingMode = ParseRFGateTimingMode(cols[8]);
            // Read for every row of this type, whatever its packet type, so column 9 must be
            // present even when the scheme is not used.
            var leLrCodingScheme = ParseBleLRCodingScheme(cols[9]);
            // True only for the exact text "On"; any other text, including "on", gives false
            // rather than an invalid value.
            var packetExtend = cols[10] == "On";

            var matlabError = new MatlabError();
            matlabError = packetGeneratorWindow.GenerateBluetoothLEWaveform(btPlatform, waveformName, btDevice, packetType, accessAddress, payloadLength,
                                                                          payloadData, rfGateTimingMode, leLrCodingScheme, packetExtend);

            return matlabError;
        }

        /// <summary>
        /// RF Gate Timing Mode 文字列変換
        /// </summary>
        private static RFGateTimingMode ParseRFGateTimingMode(string value)
        {
            // Exact, case-sensitive match; "standard" in lowercase falls through to the invalid
            // value.
            return value == "Standard" ? RFGateTimingMode.standard
                 : value == "Advanced" ? RFGateTimingMode.advanced
                 : (RFGateTimingMode)InvalidEnumValue;
        }

        /// <summary>
        /// Encoding 文字列変換
        /// </summary>
        private static PacketEncoding ParsePacketEncoding(string value)
        {
            // Only the upper-case forms "BCC" and "LDPC" are recognized.
            return value == "BCC" ? PacketEncoding.bcc
                 : value == "LDPC" ? PacketEncoding.ldpc
                 : (PacketEncoding)InvalidEnumValue;
        }

        /// <summary>
        /// STBC 文字列変換
        /// </summary>
        private static StbcState ParseStbcState(string value)
        {
            // Shared by the 802.11n, ac and ax MIMO rows; only "On" and "Off" map.
            return value == "On" ? StbcState.on
                 : value == "Off" ? StbcState.off
                 : (StbcState)InvalidEnumValue;
        }

        /// <summary>
        /// Smoothing 文字列変換
        /// </summary>
        private static SmoothingState ParseSmoothingState(string value)
        {
            // Used by the 802.11n rows only; same two accepted words as the STBC parser.
            return value == "On" ? SmoothingState.on
                 : value == "Off" ? SmoothingState.off
                 : (SmoothingState)InvalidEnumValue;
        }

        /// <summary>
        /// Channel Bandwidth 文字列変換
        /// </summary>
        private static Wlan80211acBW ParseChannelBandwidth(string value)
        {
            // Keys are the bandwidth in MHz as bare text; "80+80" is its own key, and text with a
            // unit such as "160MHz" yields the invalid value.
            switch (value)
            {
                case "20":
                    return Wlan80211acBW.MHz20;
                case "40":
                    return Wlan80211acBW.MHz40;
                case "80":
                    return Wlan80211acBW.MHz80;
                case "80+80":
                    return Wlan80211acBW.MHz80p80;
                case "160":
                    return Wlan80211acBW.MHz160;
                default:
                    return (Wlan80211acBW)InvalidEnumValue;
            }
        }

        /// <summary>
        /// Bluetooth Packet Type 文字列変換
        /// </summary>
        private static BluetoothPacketType ParseBluetoothPacketType(string value)
        {
            // Keys are the exact packet-type text from the file, with hyphens in the EDR names
            // such as "2-DH1"; the LE row reads "BLE", "2LE" or "BLR" through the same mapping.
            switch (value)
            {
                case "NULL":
                    return BluetoothPacketType.btNull;
                case "POLL":
                    return BluetoothPacketType.btPoll;
                case "DH1":
                    return BluetoothPacketType.btDH1;
                case "DH3":
                    return BluetoothPacketType.btDH3;
                case "DH5":
                    return BluetoothPacketType.btDH5;
                case "2-DH1":
                    return BluetoothPacketType.bt2DH1;
                case "2-DH3":
                    return BluetoothPacketType.bt2DH3;
                case "2-DH5":
                    return BluetoothPacketType.bt2DH5;
                case "3-DH1":
                    return BluetoothPacketType.bt3DH1;
                case "3-DH3":
                    return BluetoothPacketType.bt3DH3;
                case "3-DH5":
                    return BluetoothPacketType.bt3DH5;
                case "BLE":
                    return BluetoothPacketType.ble;
                case "2LE":
                    return BluetoothPacketType.b2le;
                case "BLR":
                    return BluetoothPacketType.blr;
                default:
                    return (BluetoothPacketType)InvalidEnumValue;
            }
        }

        /// <summary>
        /// LE Long Range Coding Scheme 文字列変換
        /// </summary>
        private static Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme ParseBleLRCodingScheme(string value)
        {
            // Only "S2" and "S8" map; any other text becomes the invalid value.
            return value == "S2" ? Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme.S2
                 : value == "S8" ? Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme.S8
                 : (Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme)InvalidEnumValue;
        }

        /// <summary>
        /// Close ボタンクリック イベント処理
        /// </summary>
        private void HandleCloseButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// プロパティ 変更時イベント処理
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // Raises PropertyChanged with the given name so bindings that use this window as
            // DataContext refresh.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 処理中断無視
        /// </summary>
        private void DoEvents()
        {
            // The nested frame keeps this method inside a dispatcher loop until the frame's
            // Continue becomes false.
            var nested = new DispatcherFrame();
            DispatcherOperationCallback callback = new DispatcherOperationCallback(
                (param) =>
                {
                    ((DispatcherFrame)param).Continue = false;
                    return null;
                });
            // Queued at Background priority, below render and input, so the dispatcher first runs
            // pending layout, render and input work and only then ends the nested frame.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, callback, nested);
            // Returns once the callback clears Continue; input queued meanwhile, such as a click
            // on Generate or Close, is also handled during this call.
            Dispatcher.PushFrame(nested);
        }

        /// <summary>
        /// Window LeftButtonDown 時イベント処理
        /// </summary>
        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button stays down, so the window can be
            // dragged from wherever this handler is attached.
            DragMove();
        }

        private int CountValidLine()
        {
            // Takes the path from the text box on each call, so it counts the file currently named
            // there.
            string parameterFilePath = textBoxParameterFile.Text;
            string[] lines = System.IO.File.ReadAllLines(parameterFilePath);
            int validLine = 0;

            foreach (var line in lines)
            {
                // Split the same way as in the generate loop, so both agree on which rows are
                // recognized.
                var cols = line.Split(',');
                // This case list must stay the same as the dispatch in HandleGenerateButtonClick,
                // or the total after "/" disagrees with the rows processed; e.g. a header row plus
                // two "802.11b" rows counts 2.
                switch (cols[0])
                {
                    case "802.11b":
                    case "802.11a/g":
                    case "802.11n (SISO)":
                    case "802.11n (MIMO)":
                    case "802.11ac (SISO)":
                    case "802.11ac (MIMO)":
                    case "802.11ac (80+80)":
                    case "802.11ax (SISO)":
                    case "802.11ax (MIMO)":
                    case "802.11be":
                    case "802.11p":
                    case "Bluetooth":
                    case "Bluetooth EDR":
                    case "Bluetooth Low Energy":
                        validLine++;
                        break;
                    default:
                        break;
                }
            }

            // Zero when no row matches, which the generate handler tests before dividing.
            return validLine;
        }

    }
}
