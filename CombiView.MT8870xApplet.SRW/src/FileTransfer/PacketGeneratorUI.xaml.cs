/*
 * Collects WLAN (802.11b, a/g, n, ac) and Bluetooth packet settings in a window, turns them into
 * MATLAB struct arrays and calls a PacketGenerator component on a background thread to write a
 * waveform file, which it can then upload over FTP to the instrument's folder. Choosing a standard
 * runs LoadSetting to refill the option controls and then FileNameUpdate, which builds the
 * suggested file name and also parses the selected options into private fields and
 * selectedWirelessStandardIndex. generate_btn_Click reads the remaining text boxes on the UI
 * thread, and its worker uses only those fields to pick one Generate*Waveform method by that
 * index. On completion the handler uploads the .wvd and .xml files when asked, adds the new entry
 * to the VSG window's waveform list and turns the returned code into a Status text. The flags
 * firstTimeRun, wirelessStandardChange and WirelessStandardSelectionChanged stop change handlers
 * from rebuilding the name while controls are being refilled.
 */
#pragma warning disable 1591

namespace FileTransfer
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Net;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Controls;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
    using Rendalor.SELNOVAN.SRWireless.PacketGen;
    using MathWorks.MATLAB.NET.Arrays;

    /// <summary>
    /// Interaction logic for PacketGeneratorUI.xaml
    /// </summary>
    public partial class PacketGeneratorUI : Window, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Generator path chosen by the worker. The member order gives AG=0 through EDR=7, the same
        /// numbers as the cases on selectedWirelessStandardIndex, and not the order of
        /// wirelessStandardList, where 802.11b is 0. The value stored in wirelessStandard only
        /// decides how status codes 11 to 14 are worded.
        /// </summary>
        private enum Standard
        {
            AG,
            N, 
            AC,
            MIMO_N,
            MIMO_AC,
            B, 
            BT, 
            EDR
        };

        #region MVVM Bindings

        /// <summary>
        /// Backing field for WaveformFilename. When the worker thread fills in a default name it
        /// writes this field directly, which raises no PropertyChanged, and then posts the same
        /// name through UpdateWaveformFilename so the bound property changes on the UI thread.
        /// </summary>
        private string waveformFilename;

        /// <summary>
        /// Committed output name without extension, set from the file-name box on Return and at the
        /// start of each generation. UploadToFTP later appends .wvd and .xml, and the completion
        /// handler joins the name to path and remotePath.
        /// </summary>
        public string WaveformFilename
        {
            get
            {
                return this.waveformFilename;
            }

            set
            {
                this.waveformFilename = value;
                OnPropertyChanged(new PropertyChangedEventArgs("WaveformFilename"));
            }
        }

        private string status;

        /// <summary>
        /// Text for the last generation: an exception message, a generator status text, or empty
        /// after success, because the completion handler passes 999 to UpdateStatus in that case.
        /// </summary>
        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Status"));
            }
        }

        private double progress;

        /// <summary>
        /// Bound progress value. UpdateProgress sets it from other threads through the dispatcher,
        /// and the completion handler resets it to 0.
        /// </summary>
        public double Progress
        {
            get
            {
                return this.progress;
            }

            set
            {
                this.progress = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Progress"));
            }
        }

        #endregion

        #region Bluetooth Advanced Options

        /// <summary>
        /// Bluetooth header options. They are public and raise no PropertyChanged, so a window that
        /// is given this instance can read and write them directly. The worker passes all five to
        /// CreateBluetoothPacketFormat; flow starts at 1 and the other four at 0.
        /// </summary>
        public int Flow
        {
            get
            {
                return this.flow;
            }

            set
            {
                this.flow = value;
            }
        }

        public int Arqn
        {
            get
            {
                return this.arqn;
            }

            set
            {
                this.arqn = value;
            }
        }

        public int Seqn
        {
            get
            {
                return this.seqn;
            }

            set
            {
                this.seqn = value;
            }
        }

        public int LogicalChannel
        {
            get
            {
                return this.logicalChannel;
            }

            set
            {
                this.logicalChannel = value;
            }
        }

        public int LogicalFlow
        {
            get
            {
                return this.logicalFlow;
            }

            set
            {
                this.logicalFlow = value;
            }
        }

        #endregion

       #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given arguments when there is a subscriber and does
        /// nothing otherwise. Each property passes its own name, so WPF bindings on this
        /// DataContext refresh only that value.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Queues the progress change on the window's dispatcher instead of setting Progress
        /// directly, so it can be called from a thread other than the UI thread. Generation runs on
        /// a BackgroundWorker thread, and this window is handed to the generator as an
        /// MWObjectArray. Returns at once without waiting for the update.
        /// </summary>
        public void UpdateProgress(double percentageComplete)
        {
            this.Dispatcher.BeginInvoke(
             new Action(() =>
             {
                 this.Progress = percentageComplete;
             }));
        }

        /// <summary>
        /// Field names of the MATLAB structs built by the Create*PacketFormat helpers. MATLAB field
        /// names are case-sensitive, so each string, including the lowercase gap, is exactly the
        /// field name the struct carries to the generator.
        /// </summary>
        private const string TypeFieldName = "Type";
        private const string PacketLengthFieldName = "PacketLength";
        private const string GapFieldName = "gap";
        private const string DataRateFieldName = "DataRate";
        private const string McsFieldName = "Mcs";
        private const string BandwidthFieldName = "Bw";
        private const string GuardIntervalFieldName = "GuardInterval";
        private const string PpduFormatFieldName = "PpduFormat";
        private const string NumberOfSpatialStreamsFieldName = "NumberOfSpatialStreams";
        private const string PreambleTypeFieldName = "PreambleType";
        private const string FlowFieldName = "Flow";
        private const string ArqnFieldName = "Arqn";
        private const string SeqnFieldName = "Seqn";
        private const string LogicalChannelFieldName = "LogicalChannel";
        private const string LogicalFlowFieldName = "LogicalFlow";
        private const string AmAddressFieldName = "AmAddress";

        /// <summary>
        /// MATLAB component that writes the waveform files; created at the end of the constructor
        /// and released in Dispose(bool).
        /// </summary>
        private PacketGenerator packetGenerator;
        /// <summary>
        /// Items of the standard combo box, and their indexes matter elsewhere: MacAddressSetting
        /// treats 0 to 3 as WLAN and 4 to 5 as Bluetooth, Option_Gap_checking tests SelectedIndex
        /// &gt;= 4, and Setup seeds the previous standard with entry 5.
        /// </summary>
        private string[] wirelessStandardList = new string[] { "802.11b", "802.11a/g", "802.11n", "802.11ac", "Bluetooth", "Bluetooth EDR" };
        /// <summary>
        /// Default addresses. Entries 0 to 3 fill the four WLAN address boxes and entry 4 the
        /// single Bluetooth box; MacAddressSetting writes them when the standard changes family.
        /// </summary>
        private string[] macAddressList = new string[] { "FFFFFFFFFFFF", "202222222202", "505555555505", "644D20030000", "00006BC6967E" };
        private string[] bDataRate = new string[] { "1", "2", "5.5", "11" };
        private string[] agDataRate = new string[] { "6", "9", "12", "18", "24", "36", "48", "54" };
        /// <summary>
        /// 802.11n MCS entries. Entries without a parenthesised part keep a trailing space, which
        /// int.TryParse accepts, so they stay on the single-stream path. Entries such as 10 (2x2)
        /// fail TryParse, take the number before the parenthesis and move to the multi-stream path.
        /// The suggested name uses the text before the first space.
        /// </summary>
        private string[] nMCS = new string[] { "0 ", "1 ", "2 ", "3 ", "4 ", "5 ", "6 ", "7 ", "8 (0x2)", "9 (1x2)", "10 (2x2)", "11 (3x2)", "12 (4x2)", "13 (5x2)", "14 (6x2)", "15 (7x2)", "16 (0x3)", "17 (1x3)", "18 (2x3)", "19 (3x3)", "20 (4x3)", "21 (5x3)", "22 (6x3)", "23 (7x3)", "24 (0x4)", "25 (1x4)", "26 (2x4)", "27 (3x4)", "28 (4x4)", "29 (5x4)", "30 (6x4)", "31 (7x4)", "32 "};
        /// <summary>
        /// 802.11ac MCS entries. A plain number means a single stream; an entry such as 3x2 is
        /// split on x into MCS 3 and 2 spatial streams and selects the multi-stream 802.11ac path.
        /// </summary>
        private string[] acMCS = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0x2", "1x2", "2x2", "3x2", "4x2", "5x2", "6x2", "7x2", "8x2", "9x2", "0x3", "1x3", "2x3", "3x3", "4x3", "5x3", "6x3", "7x3", "8x3", "9x3", "0x4", "1x4", "2x4", "3x4", "4x4", "5x4", "6x4", "7x4", "8x4", "9x4" };
        private string[] packetTypeBT = new string[] { "DH1", "DH2", "DH3" };
        private string[] packetTypeBTEDR = new string[] { "2-DH1", "2-DH2", "2-DH3", "3-DH1", "3-DH2", "3-DH3" };
        private string[] nBandwidth = new string[] { "20", "40" };
        private string[] acBandwidth = new string[] { "20", "40", "80", "160" };
        /// <summary>
        /// Shared by the 802.11b preamble choice and the a/g, n and ac guard interval.
        /// FileNameUpdate maps index 0 to Long and L, and any other index to Short and S.
        /// </summary>
        private string[] preamble_guardIterval = new string[] { "Long", "Short" };
        private string[] amAddress = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };

        /// <summary>
        /// Addresses passed to the generator. The defaults equal macAddressList entries and are
        /// overwritten from the text boxes on every Generate click: WLAN into addr1 to addr4,
        /// Bluetooth into BtAddress.
        /// </summary>
        private string addr1 = "FFFFFFFFFFFF";
        private string addr2 = "202222222202";
        private string addr3 = "505555555505";
        private string addr4 = "644D20030000";
        private string BtAddress = "00006BC6967E";

        /// <summary>
        /// Text of the chosen standard. The string switches in LoadSetting and FileNameUpdate
        /// compare it with the exact wirelessStandardList texts, so renaming a list entry means
        /// changing those cases too.
        /// </summary>
        private string selectedWirelessStandard;
        /// <summary>
        /// Set by the worker just before it calls the generator, and read afterwards by the
        /// UpdateStatusCase helpers to word codes 11 to 14.
        /// </summary>
        private Standard wirelessStandard;

        /// <summary>
        /// True only while the standard selection handler reloads settings. The option combo
        /// handlers check it, so the many selection changes caused by swapping ItemsSource do not
        /// each rebuild the name from half-set controls.
        /// </summary>
        private bool wirelessStandardChange = false;

        /// <summary>
        /// The same guard for macAddress1_txtbox_TextChanged, because MacAddressSetting may rewrite
        /// that box during a standard switch.
        /// </summary>
        private bool WirelessStandardSelectionChanged = false;

        /// <summary>
        /// Standard that was active before the current LoadSetting. MacAddressSetting compares it
        /// with the new family, and LoadSetting updates it only after that call.
        /// </summary>
        private string previouslySelectedWirelessStandard;
        /// <summary>
        /// Generator path in Standard order (0 a/g, 1 n, 2 ac, 3 multi-stream n, 4 multi-stream ac,
        /// 5 b, 6 Bluetooth, 7 EDR). FileNameUpdate sets it and the worker reads it; a value up to
        /// 5 also means the four WLAN addresses are used.
        /// </summary>
        private int selectedWirelessStandardIndex;

        /// <summary>
        /// Starting output folder. Setup creates it when missing and copies it into the location
        /// box and into path.
        /// </summary>
        private string localPath = @"C:\Users\Public\Documents\Rendalor\CombiView\SRWApplet\SRW Waveform File\";
        private string DataRate;
        private int DataRateAG;
        private int McsNumber;
        private int BandWidth;
        private string GuardInterval;
        private string PreambleType;
        private int InterPacketGap;
        private int PacketLength;
        private int NumSpatialStreams;
        private string version;
        /// <summary>
        /// Output folder for the generator and the source folder for uploads. Setup and
        /// browse_btn_Click both set it with a trailing backslash, because file names are appended
        /// to it directly.
        /// </summary>
        private string path;
        private string PacketType;
        private int AmAddress;
        private int arqn;
        private int seqn;
        private int logicalChannel;
        private int logicalFlow;
        private int flow = 1;
        /// <summary>
        /// Copy of the checkbox state taken on the UI thread when a generation starts, and read in
        /// the completion handler.
        /// </summary>
        private bool uploadToInstrument;
        private string localWaveformPath = "";
        private string remoteWaveformPath = "";
        /// <summary>
        /// FTP URLs built in Setup: defaultPath is the user folder on the instrument and
        /// defaultRemotePath its waveform subfolder. remotePath is rebuilt on each generation as
        /// defaultPath plus the remote location text.
        /// </summary>
        private string remotePath = "";
        private string defaultRemotePath = "";
        private string defaultPath = "";
        /// <summary>
        /// True while the constructor runs Setup, so change handlers fired by the first control
        /// values do not call FileNameUpdate; Setup makes that call itself at its end.
        /// </summary>
        private bool firstTimeRun = true;

        /// <summary>
        /// Owning settings window. It supplies the instrument connection, the file-manager flag and
        /// the waveform combo list that a finished upload extends.
        /// </summary>
        private Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.VSG_Setting_UI VSG;

        /// <summary>
        /// Initializes a new instance of the <see cref="PacketGeneratorUI"/> class.
        /// </summary>
        /// <param name="VSG">VSG.</param>
        public PacketGeneratorUI(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.VSG_Setting_UI VSG)
        {
            this.InitializeComponent();
            // DataContext is the window itself, so the XAML bindings reach WaveformFilename,
            // Status and Progress.
            this.DataContext = this;
            this.VSG = VSG;
            this.Setup();
            // Subscribed after Setup; from then on the VSG FileManagerButton notifications keep
            // the local button in step.
            VSG.PropertyChanged += new PropertyChangedEventHandler(this.StatePropertyChanged);
            // Cleared only after Setup, so handlers triggered by the first values stayed quiet
            // during construction.
            this.firstTimeRun = false;
            packetGenerator = new PacketGenerator();
        }

        /// <summary>
        /// Fills the standard combo, loads the first standard's controls, prepares the local output
        /// folder and derives the FTP locations from the instrument resource string. It must run
        /// after InitializeComponent because it uses the named controls and VSG.
        /// </summary>
        private void Setup()
        {
            this.wirelessStandard_cmb.ItemsSource = this.wirelessStandardList;
            // Seeding the previous standard with the last entry, a Bluetooth one, makes the first
            // WLAN LoadSetting see a change of family, so MacAddressSetting fills all four WLAN
            // address boxes instead of leaving them empty.
            this.previouslySelectedWirelessStandard = this.wirelessStandardList[5];

            this.wirelessStandard_cmb.SelectedIndex = 0;
            // SelectedValue is the chosen string itself because ItemsSource is a string array.
            this.selectedWirelessStandard = this.wirelessStandard_cmb.SelectedValue.ToString();

            // LoadSetting must come before FileNameUpdate, because the name is built from the
            // option2_cmb and option4_cmb selections that LoadSetting sets to index 0.
            this.LoadSetting();

            this.fileVersion_txtbox.Text = "01.00.00";

            if (!Directory.Exists(this.localPath))
            {
                Directory.CreateDirectory(this.localPath);
            }

            this.location_txtbox.Text = this.localPath;

            this.fileManager_btn.IsEnabled = this.VSG.FileManagerButtonEnabled;

            this.path = this.location_txtbox.Text;

            this.Progress = 0;
            this.FileNameUpdate();

            this.saveToIntrument_chkbox.IsChecked = true;

            // For a resource such as TCPIP::host::56001::SOCKET the two Replace calls leave host;
            // a string in any other form only loses those two substrings. The cast to the concrete
            // driver type is needed to reach Identity.Resource.
            var remoteAddr = ((Rendalor.SELNOVAN.Mt8870x.Driver.Mt8870x)this.VSG.Applet.Mt8870xSrw).Identity.Resource;
            remoteAddr = remoteAddr.Replace("TCPIP::", "");
            remoteAddr = remoteAddr.Replace("::56001::SOCKET", "");

            this.defaultRemotePath = this.remotePath = String.Format("ftp://{0}/user/waveform/", remoteAddr);
            this.defaultPath = String.Format("ftp://{0}/user/", remoteAddr);

            // The box holds the path relative to defaultPath, here waveform/; generate_btn_Click
            // puts defaultPath back in front to rebuild the full URL.
            this.remoteLocation_txtbox.Text = this.remotePath.Replace(this.defaultPath, "");
        }

        /// <summary>
        /// Keeps the local file-manager button in step with the VSG flag whenever VSG reports a
        /// change named FileManagerButton.
        /// </summary>
        private void StatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FileManagerButton")
            {
                this.fileManager_btn.IsEnabled = this.VSG.FileManagerButtonEnabled;
            }
        }

        #region Button Events
        private void close_btn_Click(object sender, RoutedEventArgs e)
        {
            // Re-enables the button on the VSG window that opens this generator before closing.
            this.VSG.pkt_gen_btn.IsEnabled = true;
            this.Close();
        }

        #endregion

        #region Window Events
        private void PacketGenerator_win_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the borderless window be dragged by pressing the mouse anywhere on it.
            this.DragMove();
        }
        #endregion

        #region FileManager

        private void fileManager_btn_Click(object sender, RoutedEventArgs e)
        {
            // Only one file manager is opened at a time: both the VSG flag and the local button
            // are turned off here, and VSG raising FileManagerButton turns the local button back
            // on later.
            if (this.VSG.FileManagerButtonEnabled)
            {
                FileManager fileManagerUI = new FileManager(this.VSG);
                fileManagerUI.Owner = this.VSG;
                fileManagerUI.Show();
                this.VSG.FileManagerButtonEnabled = false;
                this.fileManager_btn.IsEnabled = false;
            }
        }
        #endregion

        #region Wireless Standard/File Type Selection

        /// <summary>
        /// Raises both guard flags, records the new standard, reloads the controls and rebuilds the
        /// name once, then clears the flags. selectedWirelessStandard must be set before
        /// LoadSetting, because LoadSetting switches on it and the address 2 to 4 handlers read it
        /// while LoadSetting writes N/A.
        /// </summary>
        private void wirelessStandard_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.WirelessStandardSelectionChanged = true;
            this.wirelessStandardChange = true;

            this.selectedWirelessStandard = this.wirelessStandard_cmb.SelectedValue.ToString();
            this.LoadSetting();
            this.FileNameUpdate();

            this.wirelessStandardChange = false;
            this.WirelessStandardSelectionChanged = false;
        }

        /// <summary>
        /// Resets the option controls to WLAN defaults (length 1024, gap 30, advanced button
        /// hidden), then applies the chosen standard's labels, lists and limits. The Bluetooth
        /// standards fix the payload at 27 and disable it, show the AM address list in option4 and
        /// set the gap to 625.
        /// </summary>
        private void LoadSetting()
        {
            this.option1_lbl.Content = "PSDU Length (bytes):";
            this.option1_txtbox.Text = "1024";
            this.option1_txtbox.IsEnabled = true;

            // Clearing ItemsSource first drops the old selection, so each combo starts empty
            // before its new list is assigned; the option handlers ignore the resulting index of
            // -1.
            this.option2_cmb.ItemsSource = null;
            this.option_Bandwidth_cmb.ItemsSource = null;
            this.option4_cmb.ItemsSource = null;
            this.option4_cmb.IsEnabled = true;
            this.option_Gap_txtbox.Text = "30";
            this.advanceOptions_btn.Visibility = Visibility.Hidden;
            this.option_Gap_txtbox.ToolTip = "Gap between packets. Max gap 1000us, min 1us";

            switch (this.selectedWirelessStandard)
            {
                case "802.11b":
                    this.MacAddressSetting(false);

                    this.option2_lbl.Content = "Data Rate (Mbps):";
                    this.option2_cmb.ItemsSource = this.bDataRate;
                    this.option_Bandwidth_cmb.ItemsSource = this.nBandwidth;
                    this.option_Bandwidth_cmb.SelectedIndex = 0;
                    // 802.11b and a/g show a fixed bandwidth of 20, disabled; FileNameUpdate reads
                    // bandwidth only for n and ac.
                    this.option_Bandwidth_cmb.IsEnabled = false;
                    this.option4_lbl.Content = "Preamble:";
                    this.option4_cmb.ItemsSource = this.preamble_guardIterval;

                    break;

                case "802.11a/g":
                    this.MacAddressSetting(false);

                    this.option2_lbl.Content = "Data Rate (Mbps):";
                    this.option2_cmb.ItemsSource = this.agDataRate;
                    this.option_Bandwidth_cmb.ItemsSource = this.nBandwidth;
                    this.option_Bandwidth_cmb.SelectedIndex = 0;
                    this.option_Bandwidth_cmb.IsEnabled = false;
                    this.option4_lbl.Content = "Guard Interval:";
                    this.option4_cmb.ItemsSource = this.preamble_guardIterval;
                    // a/g shows the guard interval but disables it, so index 0 (Long) stays
                    // selected and the suggested name carries L before the address letter.
                    this.option4_cmb.IsEnabled = false;
                    break;

                case "802.11n":
                    this.MacAddressSetting(false);

                    this.option2_lbl.Content = "MCS:";
                    this.option2_cmb.ItemsSource = this.nMCS;
                    this.option_Bandwidth_cmb.ItemsSource = this.nBandwidth;
                    this.option_Bandwidth_cmb.SelectedIndex = 0;
                    this.option_Bandwidth_cmb.IsEnabled = true;
                    this.option4_lbl.Content = "Guard Interval:";
                    this.option4_cmb.ItemsSource = this.preamble_guardIterval;
                    break;

                case "802.11ac":
                    this.MacAddressSetting(false);

                    this.option2_lbl.Content = "MCS:";
                    this.option2_cmb.ItemsSource = this.acMCS;
                    this.option_Bandwidth_cmb.ItemsSource = this.acBandwidth;
                    this.option_Bandwidth_cmb.SelectedIndex = 0;
                    this.option_Bandwidth_cmb.IsEnabled = true;
                    this.option4_lbl.Content = "Guard Interval:";
                    this.option4_cmb.ItemsSource = this.preamble_guardIterval;
                    break;

                case "Bluetooth":
                    // MacAddressSetting runs before previouslySelectedWirelessStandard is updated
                    // at the end, so it still sees the standard being left.
                    this.MacAddressSetting(true);

                    this.option1_lbl.Content = "Payload Length (bytes):";
                    this.option1_txtbox.Text = "27";
                    this.option1_txtbox.IsEnabled = false;
                    this.option2_lbl.Content = "Packet Type:";
                    this.option2_cmb.ItemsSource = this.packetTypeBT;
                    // A single entry keeps the bandwidth combo non-empty; FileNameUpdate does not
                    // read it for Bluetooth.
                    this.option_Bandwidth_cmb.ItemsSource = new String[] { "1" };
                    this.option_Bandwidth_cmb.SelectedIndex = 0;
                    this.option_Bandwidth_cmb.IsEnabled = false;
                    this.option4_lbl.Content = "Am Address:";
                    this.option4_cmb.ItemsSource = this.amAddress;
                    this.option_Gap_txtbox.Text = "625";
                    advanceOptions_btn.Visibility = Visibility.Visible;
                    this.option_Gap_txtbox.ToolTip = "Gap between packets, Must be multiple of 625us. Max gap 3125us, min 625us. Default 625us (1 Slot)";
                    break;

                case "Bluetooth EDR":
                    this.MacAddressSetting(true);

                    this.option1_lbl.Content = "Payload Length (bytes):";
                    this.option1_txtbox.Text = "27";
                    this.option1_txtbox.IsEnabled = false;
                    this.option2_lbl.Content = "Packet Type:";
                    this.option2_cmb.ItemsSource = this.packetTypeBTEDR;
                    this.option_Bandwidth_cmb.ItemsSource = new String[] { "1" };
                    this.option_Bandwidth_cmb.SelectedIndex = 0;
                    this.option_Bandwidth_cmb.IsEnabled = false;
                    this.option4_lbl.Content = "Am Address:";
                    this.option4_cmb.ItemsSource = this.amAddress;
                    this.option_Gap_txtbox.Text = "625";
                    advanceOptions_btn.Visibility = Visibility.Visible;
                    this.option_Gap_txtbox.ToolTip = "Gap between packets, Must be multiple of 625us. Max gap 3125us, min 625us. Default 625us (1 Slot)";
                    break;
            }

            // Updated only after the switch, so the next call compares against this standard. The
            // two SelectedIndex = 0 settings pick the first rate, MCS or packet type and the first
            // preamble, guard interval or AM address.
            this.previouslySelectedWirelessStandard = this.selectedWirelessStandard;
            this.option2_cmb.SelectedIndex = 0;
            this.option4_cmb.SelectedIndex = 0;
        }
        #endregion

        #region MacAddress Setting
        /// <summary>
        /// Rewrites the address boxes only when the standard changes family. Going from 802.11n to
        /// 802.11ac finds n among entries 0 to 3 and keeps what the user typed. Going from 802.11ac
        /// to Bluetooth does not find ac among entries 4 and 5, so box 1 gets the Bluetooth default
        /// and boxes 2 to 4 show N/A, disabled.
        /// </summary>
        private void MacAddressSetting(bool bluetooth)
        {
            bool OK = false;

            if (bluetooth == true)
            {
                // Entries 4 and 5 of wirelessStandardList are the two Bluetooth standards.
                for (int i = 4; i < 6; i++)
                {
                    if (this.previouslySelectedWirelessStandard.Equals(this.wirelessStandardList[i]))
                    {
                        OK = true;
                        break;
                    }
                }

                if (OK == false)
                {
                    this.macAddress1_txtbox.Text = this.macAddressList[4];
                    this.macAddress2_txtbox.Text = "N/A";
                    this.macAddress2_txtbox.IsEnabled = false;
                    this.macAddress3_txtbox.Text = "N/A";
                    this.macAddress3_txtbox.IsEnabled = false;
                    this.macAddress4_txtbox.Text = "N/A";
                    this.macAddress4_txtbox.IsEnabled = false;
                }
            }
            else
            {
                // Entries 0 to 3 are the four WLAN standards; the list order must stay in step
                // with these bounds.
                for (int i = 0; i < 4; i++)
                {
                    if (this.previouslySelectedWirelessStandard.Equals(this.wirelessStandardList[i]))
                    {
                        OK = true;
                        break;
                    }
                }

                if (OK == false)
                {
                    this.macAddress1_txtbox.Text = this.macAddressList[0];
                    this.macAddress2_txtbox.Text = this.macAddressList[1];
                    // Re-enables the boxes a Bluetooth setting disabled and replaces their N/A
                    // text with valid defaults, so the WLAN validators accept them.
                    this.macAddress2_txtbox.IsEnabled = true;
                    this.macAddress3_txtbox.Text = this.macAddressList[2];
                    this.macAddress3_txtbox.IsEnabled = true;
                    this.macAddress4_txtbox.Text = this.macAddressList[3];
                    this.macAddress4_txtbox.IsEnabled = true;
                }
            }
        }
        #endregion

        #region Output Directory
        private void browse_btn_Click(object sender, RoutedEventArgs e)
        {
            // WinForms folder dialog, opened at the current location text.
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.SelectedPath = this.location_txtbox.Text;
            System.Windows.Forms.DialogResult result = folderDialog.ShowDialog();

            // result.ToString() is the enum name, so this tests for the OK button. TrimEnd
            // followed by one backslash gives exactly one trailing separator: D:\out and D:\out\
            // both become D:\out\, and C:\ stays C:\.
            if (result.ToString() == "OK")
            {
                this.path = this.location_txtbox.Text = folderDialog.SelectedPath.TrimEnd('\\') + "\\";
            }
        }
        #endregion

        #region Output File Name

        /// <summary>
        /// Generation needs a name, so an empty box disables the button. ValidateMACAddress also
        /// sets generate_btn.IsEnabled, so whichever of these handlers ran last decides the state.
        /// </summary>
        private void fileName_txtbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.fileName_txtbox.Text))
            {
                this.generate_btn.IsEnabled = false;
            }
            else
            {
                this.generate_btn.IsEnabled = true;
            }
        }

        private void fileName_txtbox_KeyUp(object sender, KeyEventArgs e)
        {
            // Return commits the typed name to WaveformFilename; other edits are committed when
            // Generate is clicked.
            if (e.Key == Key.Return)
            {
                this.WaveformFilename = this.fileName_txtbox.Text;
            }
        }

        /// <summary>
        /// Writes a suggested name into fileName_txtbox and also copies the selected options into
        /// the fields the worker reads, setting selectedWirelessStandardIndex. A change that
        /// affects generation must be followed by a call here, which is why the option handlers end
        /// with it. It reads option2_cmb.SelectedValue without a null check, so it must run only
        /// while that combo has a selection.
        /// </summary>
        private void FileNameUpdate()
        {
            string addOnName = "";

            // Starts the name suffix and sets a first index for each standard; the checks below
            // may move n to 3, ac to 4 and Bluetooth to 6 or 7.
            switch (this.selectedWirelessStandard)
            {
                case "802.11b":
                    {
                        addOnName = "_b_";
                        this.selectedWirelessStandardIndex = 5;
                        break;
                    }

                case "802.11a/g":
                    {
                        addOnName = "_ag_";
                        this.selectedWirelessStandardIndex = 0;
                        break;
                    }

                case "802.11n":
                    {
                        addOnName = "_n_" + "MCS";

                        this.selectedWirelessStandardIndex = 1;
                        break;
                    }

                case "802.11ac":
                    {
                        addOnName = "_ac_" + "MCS";

                        this.selectedWirelessStandardIndex = 2;
                        break;
                    }

                case "Bluetooth":
                    {
                        addOnName = "_";
                        this.selectedWirelessStandardIndex = 6;
                        break;
                    }

                case "Bluetooth EDR":
                    {
                        addOnName = "_";
                        this.selectedWirelessStandardIndex = 7;
                        break;
                    }

                // Any other text adds no name part and leaves the index as it was; the steps below
                // still run.
                default:
                    {
                        break;
                    
                    }
            }
            // Every standard except 802.11n appends option2's full text. For n, only the number
            // before the first space of an entry such as 10 (2x2) is appended.
            if ((!selectedWirelessStandard.Equals("802.11n")))
            {
                addOnName += this.option2_cmb.SelectedValue.ToString();
                if (this.selectedWirelessStandard.Equals("802.11b"))
                {
                    // Example: 5.5 is stored as 5p5 for the generator and the default name, while
                    // the suggested name keeps 5.5 because addOnName was extended above with the
                    // raw text.
                    this.DataRate = this.option2_cmb.SelectedValue.ToString();

                    if (this.DataRate.Equals("5.5"))
                    {
                        this.DataRate = "5p5";
                    }
                }

                if (this.selectedWirelessStandard.Equals("802.11a/g"))
                {
                    // All a/g rates in agDataRate are whole numbers, so the integer conversion
                    // never meets a fraction.
                    this.DataRateAG = Convert.ToInt32(this.option2_cmb.SelectedValue.ToString());
                }

                if (this.selectedWirelessStandard.Equals("802.11ac"))
                {
                    var mcsStr = this.option2_cmb.SelectedValue.ToString();
                    int result;

                    // Example: 7 parses, giving MCS 7 on index 2; 3x2 fails, so Split('x') gives
                    // MCS 3, 2 streams and index 4. NumSpatialStreams is written only on that
                    // second path.
                    var success = int.TryParse(mcsStr, out result);
                    if (!success)
                    {
                        this.NumSpatialStreams = Convert.ToInt32(mcsStr.ToString().Split('x')[1]);
                        this.McsNumber = Convert.ToInt32(mcsStr.ToString().Split('x')[0]);
                        this.selectedWirelessStandardIndex = 4;
                    }
                    else
                    {
                        this.McsNumber = result;
                    }
                }

                if (selectedWirelessStandard.Equals("Bluetooth") || selectedWirelessStandard.Equals("Bluetooth EDR"))
                {
                    // Bluetooth reads the packet type and the AM address. A hyphen, as in 2-DH3,
                    // marks an EDR type and index 7; DH1 to DH3 give 6.
                    this.PacketType = this.option2_cmb.SelectedValue.ToString();
                    this.AmAddress = Convert.ToInt32(this.option4_cmb.SelectedValue.ToString());
                    if (this.PacketType.Contains("-"))
                    {
                        this.selectedWirelessStandardIndex = 7;
                    }
                    else
                    {
                        this.selectedWirelessStandardIndex = 6;
                    }
                }
            }
            else
            {
                // Example: 10 (2x2) appends 10, giving _n_MCS10.
                addOnName += this.option2_cmb.SelectedValue.ToString().Split(' ')[0];

                if (this.selectedWirelessStandard.Equals("802.11n"))
                {

                    var mcsStr = this.option2_cmb.SelectedValue.ToString();
                    int result;

                    // int.TryParse allows trailing white space, so 0 to 7 and 32 parse and stay on
                    // index 1. For 10 (2x2) it fails, Split('(') leaves 10 with a trailing space,
                    // which Convert.ToInt32 also accepts, and the index becomes 3.
                    var success = int.TryParse(mcsStr, out result);
                    if (!success)
                    {
                        this.McsNumber = Convert.ToInt32(mcsStr.ToString().Split('(')[0]);
                        this.selectedWirelessStandardIndex = 3;
                    }
                    else
                    {
                        this.McsNumber = result;
                    }
                }
            }

            if (this.selectedWirelessStandard.Equals("802.11n") || this.selectedWirelessStandard.Equals("802.11ac"))
            {
                // Only n and ac carry a bandwidth in the name and to the generator; selecting 40
                // appends _40 and sets BandWidth to 40.
                addOnName += "_" + this.option_Bandwidth_cmb.SelectedValue.ToString();
                this.BandWidth = Convert.ToInt32(this.option_Bandwidth_cmb.SelectedValue.ToString());
            }

            if (!this.selectedWirelessStandard.Equals("Bluetooth") && !this.selectedWirelessStandard.Equals("Bluetooth EDR"))
            {
                // WLAN names go on with the length text, L or S from option4's index, then C when
                // address 1 is FFFFFFFFFFFF in any letter case and UC otherwise. Trace for
                // 802.11ac with 3x2, 80, 1024, the first guard interval and the default address:
                // _ac_MCS3x2_80_1024LC.
                addOnName += "_" + this.option1_txtbox.Text;

                if (this.option4_cmb.SelectedIndex == 0)
                {
                    addOnName += "L";
                    // GuardInterval and PreambleType always get the same value; each generator
                    // path reads the one that applies to it.
                    this.GuardInterval = "Long";
                    this.PreambleType = "Long";
                }
                else
                {
                    addOnName += "S";
                    this.GuardInterval = "Short";
                    this.PreambleType = "Short";
                }

                if (String.Compare(this.macAddress1_txtbox.Text, "FFFFFFFFFFFF", true) == 0)
                {
                    addOnName += "C";
                }
                else
                {
                    addOnName += "UC";
                }

                // WLAN and Bluetooth names use different fixed prefixes in front of addOnName.
                this.fileName_txtbox.Text = "MV887030A" + addOnName;

            }
            else
            {
                // Bluetooth names hold only the packet type and C, such as _DH1C or _2-DH3C, so
                // changing the AM address, gap or address leaves the name unchanged.
                addOnName += "C";
                this.fileName_txtbox.Text = "MV887040A" + addOnName;
            }
        }
        #endregion

        #region Selection Properties
        /// <summary>
        /// Rebuilds the name only after a user selection. It is skipped during construction, during
        /// a standard switch, and when the index is -1 after ItemsSource is cleared, because
        /// nothing is selected then.
        /// </summary>
        private void option2_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!firstTimeRun && !wirelessStandardChange && this.option2_cmb.SelectedIndex >= 0)
            {
                FileNameUpdate();
            }
        }

        /// <summary>
        /// Same guards as option2_cmb_SelectionChanged; the bandwidth feeds the n and ac names and
        /// BandWidth.
        /// </summary>
        private void option_Bandwidth_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!firstTimeRun && !wirelessStandardChange && this.option_Bandwidth_cmb.SelectedIndex >= 0)
            {
                FileNameUpdate();
            }
        }

        /// <summary>
        /// Same guards; option4 decides L or S for WLAN and the AM address for Bluetooth.
        /// </summary>
        private void option4_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!firstTimeRun && !wirelessStandardChange && this.option4_cmb.SelectedIndex >= 0)
            {
                FileNameUpdate();
            }
        }

        /// <summary>
        /// Return applies the same check as leaving the box.
        /// </summary>
        private void option1_txtbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.option1_txtbox_checking();
            }
        }

        private void option1_txtbox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.option1_txtbox_checking();
        }

        /// <summary>
        /// Clamps the length text and refreshes the name. Text that is not an integer becomes 1024,
        /// values below 35 become 100 rather than 35, and values above 4096 become 4096. For
        /// example, 20 becomes 100, 5000 becomes 4096 and 500 is kept.
        /// </summary>
        private void option1_txtbox_checking()
        {
            string value = this.option1_txtbox.Text;
            int valueInt = -1;

            if (Int32.TryParse(value, out valueInt))
            {
                if (35 > valueInt)
                    this.option1_txtbox.Text = "100";
                else if (4096 < valueInt)
                    this.option1_txtbox.Text = "4096";
            }
            else
            {
                this.option1_txtbox.Text = "1024";
            }

            this.FileNameUpdate();
        }

        #endregion

        /// <summary>
        /// Modal dialog that is given this window, through which the public Bluetooth option
        /// properties can be reached; its button is visible only for the two Bluetooth standards.
        /// </summary>
        private void advanceOptions_btn_Click(object sender, RoutedEventArgs e)
        {
            BluetoothAdvanceOptionsWindows bluetoothAdvanceOptionsWindows = new BluetoothAdvanceOptionsWindows(this);
            bluetoothAdvanceOptionsWindows.Owner = this;
            bluetoothAdvanceOptionsWindows.ShowDialog();
        }

        #region Output Waveform File Generation

        /// <summary>
        /// Wraps the arguments in MATLAB arrays and calls the generator for single-stream a/g. The
        /// leading 1 asks for one output, which is read as an integer status where 0 means success.
        /// Exceptions are logged and rethrown, so on the worker thread they reach
        /// RunWorkerCompleted as by.Error.
        /// </summary>
        private int GenerateSisoAgWaveform(
            string path, 
            string filename, 
            string version, 
            int packetLength, 
            int dataRate, 
            int interPacketGap, 
            string address1, 
            string address2, 
            string address3, 
            string address4)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateSisoAGPacketFormat(packetLength, interPacketGap, dataRate);
            var matlabAddress = CreateAddress(address1, address2, address3, address4);

            // The window itself is wrapped and passed as the last argument, which gives the
            // generator a reference to this object; UpdateProgress is written to be callable from
            // a non-UI thread.
            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateSisoAgnPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Single-stream 802.11n. It uses the same generator entry point as a/g, which here
        /// receives an HT struct with MCS, bandwidth, guard interval and PPDU format instead of a
        /// Legacy struct with a data rate.
        /// </summary>
        private int GenerateSisoNWaveform(
            string path,
            string filename, 
            string version,
            int packetLength, 
            int mcsNum,
            int bandwidth, 
            string guardInterval, 
            string ppduFormat, 
            int interPacketGap, 
            string address1, 
            string address2, 
            string address3, 
            string address4)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateSisoNPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, ppduFormat);
            var matlabAddress = CreateAddress(address1, address2, address3, address4);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateSisoAgnPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Multi-stream 802.11n. The struct has the same fields as the single-stream one, but the
        /// call goes to the multi-stream entry point that GenerateMimoAcWaveform also uses.
        /// </summary>
        private int GenerateMimoNWaveform(
            string path, 
            string filename, 
            string version,
            int packetLength, 
            int mcsNum, 
            int bandwidth, 
            string guardInterval,
            string ppduFormat, 
            int interPacketGap,
            string address1,
            string address2,
            string address3, 
            string address4)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateMimoNPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, ppduFormat);
            var matlabAddress = CreateAddress(address1, address2, address3, address4);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateMimoPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Single-stream 802.11ac: a VHT struct without PPDU format, sent to the entry point
        /// reserved for ac.
        /// </summary>
        private int GenerateSisoAcWaveform(
            string path, 
            string filename, 
            string version,
            int packetLength, 
            int mcsNum, 
            int bandwidth, 
            string guardInterval, 
            int interPacketGap, 
            string address1, 
            string address2, 
            string address3, 
            string address4)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateSisoAcPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval);
            var matlabAddress = CreateAddress(address1, address2, address3, address4);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateSisoAcPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Multi-stream 802.11ac: a VHT struct plus NumberOfSpatialStreams, sent to the shared
        /// multi-stream entry point; numStreams comes from the second half of an entry such as 3x2.
        /// </summary>
        private int GenerateMimoAcWaveform(
            string path, 
            string filename, 
            string version,
            int packetLength, 
            int mcsNum, 
            int bandwidth, 
            string guardInterval,
            int interPacketGap, 
            int numStreams, 
            string address1, 
            string address2, 
            string address3, 
            string address4)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateMimoAcPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, numStreams);
            var matlabAddress = CreateAddress(address1, address2, address3, address4);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateMimoPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// 802.11b: the data rate is passed as text, such as 5p5, together with the preamble type.
        /// </summary>
        private int GenerateBWaveform(
            string path,
            string filename, 
            string version,
            int packetLength, 
            string dataRate,
            string preambleType, 
            int interPacketGap, 
            string address1, 
            string address2,
            string address3, 
            string address4)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateSisoBPacketFormat(packetLength, interPacketGap, dataRate, preambleType);
            var matlabAddress = CreateAddress(address1, address2, address3, address4);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateBPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Bluetooth: one struct with the header options and AM address, and the device address as
        /// a plain char array instead of the four-field address struct.
        /// </summary>
        private int GenerateBluetoothWaveform(
            string path, 
            string filename, 
            string version, 
            string packetType,
            int flow, 
            int arqn, 
            int seqn, 
            int logicalChannel, 
            int logicalFlow, 
            int amAddress, 
            int interPacketGap, 
            string btAddress)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateBluetoothPacketFormat(packetType, flow, arqn, seqn, logicalChannel, logicalFlow, amAddress, interPacketGap);
            var matlabBtAddress = new MWCharArray(btAddress);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateBTPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabBtAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Same struct and address as GenerateBluetoothWaveform; only the generator entry point
        /// differs, and the worker chooses this method for index 7.
        /// </summary>
        private int GenerateBluetoothEdrWaveform(
            string path,
            string filename,
            string version, 
            string packetType,
            int flow,
            int arqn,
            int seqn, 
            int logicalChannel,
            int logicalFlow, 
            int amAddress,
            int interPacketGap,
            string btAddress)
        {
            var matlabPath = new MWCharArray(path);
            var matlabFilename = new MWCharArray(filename);
            var matlabVersion = new MWCharArray(version);
            var matlabStructArray = CreateBluetoothPacketFormat(packetType, flow, arqn, seqn, logicalChannel, logicalFlow, amAddress, interPacketGap);
            var matlabBtAddress = new MWCharArray(btAddress);

            var matLab = new MWObjectArray(this);

            try
            {
                var error = this.packetGenerator.GenerateEDRPacketFile(
                    1,
                    matlabPath,
                    matlabFilename,
                    matlabStructArray,
                    matlabBtAddress,
                    matlabVersion,
                    matLab);

                return (int)((MWNumericArray)error[0]).ToScalarInteger();
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while deleting a waveform file", ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a 1x1 MATLAB struct. MATLAB indexes from 1, so [field, 1] addresses the only
        /// element, and integers are converted to double, the default MATLAB numeric type.
        /// </summary>
        private static MWStructArray CreateSisoAGPacketFormat(int packetLength, int interPacketGap, int dataRate)
        {
            var keys = new[] { TypeFieldName, PacketLengthFieldName, GapFieldName, DataRateFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            // Type Legacy identifies a/g to the entry point shared with single-stream n, which
            // sends HT instead.
            structArray[TypeFieldName, 1] = new MWCharArray("Legacy");
            structArray[PacketLengthFieldName, 1] = new MWNumericArray((double)packetLength);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);
            structArray[DataRateFieldName, 1] = new MWNumericArray((double)dataRate);

            return structArray;
        }

        private static MWStructArray CreateSisoNPacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval, string ppduFormat)
        {
            var keys = new[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, PpduFormatFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            structArray[TypeFieldName, 1] = new MWCharArray("HT");
            structArray[PacketLengthFieldName, 1] = new MWNumericArray((double)packetLength);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);
            structArray[McsFieldName, 1] = new MWNumericArray((double)mcs);
            structArray[BandwidthFieldName, 1] = new MWNumericArray((double)bandwidth);
            structArray[GuardIntervalFieldName, 1] = new MWCharArray(guardInterval);
            structArray[PpduFormatFieldName, 1] = new MWCharArray(ppduFormat);

            return structArray;
        }

        private static MWStructArray CreateSisoAcPacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval)
        {
            var keys = new[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            structArray[TypeFieldName, 1] = new MWCharArray("VHT");
            structArray[PacketLengthFieldName, 1] = new MWNumericArray((double)packetLength);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);
            structArray[McsFieldName, 1] = new MWNumericArray((double)mcs);
            structArray[BandwidthFieldName, 1] = new MWNumericArray((double)bandwidth);
            structArray[GuardIntervalFieldName, 1] = new MWCharArray(guardInterval);

            return structArray;
        }

        private static MWStructArray CreateMimoNPacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval, string ppduFormat)
        {
            var keys = new[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, PpduFormatFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            structArray[TypeFieldName, 1] = new MWCharArray("HT");
            structArray[PacketLengthFieldName, 1] = new MWNumericArray((double)packetLength);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);
            structArray[McsFieldName, 1] = new MWNumericArray((double)mcs);
            structArray[BandwidthFieldName, 1] = new MWNumericArray((double)bandwidth);
            structArray[GuardIntervalFieldName, 1] = new MWCharArray(guardInterval);
            structArray[PpduFormatFieldName, 1] = new MWCharArray(ppduFormat);

            return structArray;
        }

        private static MWStructArray CreateMimoAcPacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval, int numSpatialStreams)
        {
            var keys = new[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, NumberOfSpatialStreamsFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            structArray[TypeFieldName, 1] = new MWCharArray("VHT");
            structArray[PacketLengthFieldName, 1] = new MWNumericArray((double)packetLength);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);
            structArray[McsFieldName, 1] = new MWNumericArray((double)mcs);
            structArray[BandwidthFieldName, 1] = new MWNumericArray((double)bandwidth);
            structArray[GuardIntervalFieldName, 1] = new MWCharArray(guardInterval);
            structArray[NumberOfSpatialStreamsFieldName, 1] = new MWNumericArray((double)numSpatialStreams);

            return structArray;
        }

        private static MWStructArray CreateSisoBPacketFormat(int packetLength, int interPacketGap, string dataRate, string preambleType)
        {
            var keys = new[] { TypeFieldName, PacketLengthFieldName, GapFieldName, DataRateFieldName, PreambleTypeFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            structArray[TypeFieldName, 1] = new MWCharArray("B");
            structArray[PacketLengthFieldName, 1] = new MWNumericArray((double)packetLength);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);
            // Unlike a/g, the data rate is a char array, so values such as 5p5 can be carried.
            structArray[DataRateFieldName, 1] = new MWCharArray(dataRate);
            structArray[PreambleTypeFieldName, 1] = new MWCharArray(preambleType);

            return structArray;
        }

        private static MWStructArray CreateBluetoothPacketFormat(
            string type, 
            int flow, 
            int arqn, 
            int seqn, 
            int logicalChannel, 
            int logicalFlow, 
            int amAddress, 
            int interPacketGap)
        {
            var keys = new[] { TypeFieldName, FlowFieldName, ArqnFieldName, SeqnFieldName, LogicalChannelFieldName, LogicalFlowFieldName, AmAddressFieldName, GapFieldName };

            var structArray = new MWStructArray(1, 1, keys);

            // Type carries the packet type itself, for example DH1 or 2-DH3, not a family name.
            structArray[TypeFieldName, 1] = new MWCharArray(type);
            structArray[FlowFieldName, 1] = new MWNumericArray((double)flow);
            structArray[ArqnFieldName, 1] = new MWNumericArray((double)arqn);
            structArray[SeqnFieldName, 1] = new MWNumericArray((double)seqn);
            structArray[LogicalChannelFieldName, 1] = new MWNumericArray((double)logicalChannel);
            structArray[LogicalFlowFieldName, 1] = new MWNumericArray((double)logicalFlow);
            structArray[AmAddressFieldName, 1] = new MWNumericArray((double)amAddress);
            structArray[GapFieldName, 1] = new MWNumericArray((double)interPacketGap);

            return structArray;
        }

        /// <summary>
        /// Four-field struct Addr1 to Addr4 holding the WLAN address strings as typed; no format
        /// check happens here, since the text box validators handle that.
        /// </summary>
        private static MWStructArray CreateAddress(string address1, string address2, string address3, string address4)
        {
            var keys = new[] { "Addr1", "Addr2", "Addr3", "Addr4" };

            var structArray = new MWStructArray(1, 1, keys);

            structArray["Addr1", 1] = new MWCharArray(address1);
            structArray["Addr2", 1] = new MWCharArray(address2);
            structArray["Addr3", 1] = new MWCharArray(address3);
            structArray["Addr4", 1] = new MWCharArray(address4);

            return structArray;
        }

        private static string GenerateSisoAgDefaultFilename(int dataRate, int packetLength)
        {
            // Used when the committed name is empty; (54, 1024) gives _ag_54_1024C after the fixed
            // prefix. Unlike FileNameUpdate, it adds no L or S letter and always ends in C.
            return string.Format("MV887030A_ag_{0}_{1}C", dataRate, packetLength);
        }

        private static string GenerateSisoBDefaultFilename(string dataRate, int packetLength, string preamble)
        {
            // Example: (5p5, 1024, Short) gives _b_5p5_1024SC after the prefix. The preamble must
            // be non-empty, because Substring(0, 1) throws on an empty string.
            return string.Format("MV887030A_b_{0}_{1}{2}C", dataRate, packetLength, preamble.Substring(0, 1).ToUpper());
        }

        private static string GenerateNDefaultFilename(int mcsNum, int bandwidth, int packetLength, string guardInterval)
        {
            // Used for both single- and multi-stream n; (7, 40, 1024, Long) gives
            // _n_MCS7_40_1024LC after the prefix.
            return string.Format("MV887030A_n_MCS{0}_{1}_{2}{3}C", mcsNum, bandwidth, packetLength, guardInterval.Substring(0, 1).ToUpper());
        }

        private static string GenerateSisoAcDefaultFilename(int mcsNum, int bandwidth, int packetLength, string guardInterval)
        {
            // Its prefix differs from the a/g, b and n helpers; (5, 80, 2048, Short) gives
            // _ac_MCS5_80_2048SC after it.
            return string.Format("MV887031A_ac_MCS{0}_{1}_{2}{3}C", mcsNum, bandwidth, packetLength, guardInterval.Substring(0, 1).ToUpper());
        }

        private static string GenerateMimoAcDefaultFilename(int mcsNum, int bandwidth, int packetLength, string guardInterval, int numStreams)
        {
            // Placeholder {4} puts the stream count after x, so (3, 80, 1024, Long, 2) gives
            // _ac_MCS3x2_80_1024LC.
            return string.Format("MV887031A_ac_MCS{0}x{4}_{1}_{2}{3}C", mcsNum, bandwidth, packetLength, guardInterval.Substring(0, 1).ToUpper(), numStreams);
        }

        private static string GenerateBluetoothDefaultFilename(string packetType)
        {
            // Shared by Bluetooth and EDR; 2-DH3 gives _2-DH3C after the prefix.
            return string.Format("MV887040A_{0}C", packetType);
        }

        private void generate_btn_Click(object sender, RoutedEventArgs e)
        {
            // Runs one generation. Everything that needs a control is read here on the UI thread
            // because the worker uses only fields, and the buttons that could start another run,
            // open the file manager or close the window stay disabled until RunWorkerCompleted
            // turns them back on.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;

            this.WaveformFilename = this.fileName_txtbox.Text;
            this.generate_btn.IsEnabled = false;

            this.fileManager_btn.IsEnabled = false;
            close_btn.IsEnabled = false;

            // IsChecked is bool?, and comparing it with true already excludes null.
            if (this.saveToIntrument_chkbox.IsChecked == true &&
                this.saveToIntrument_chkbox.IsChecked != null)
            {
                this.uploadToInstrument = true;
                this.remotePath = this.defaultPath + this.remoteLocation_txtbox.Text;
            }
            else
            {
                this.uploadToInstrument = false;
            }

            this.version = this.fileVersion_txtbox.Text;

            // Convert.ToInt32 throws FormatException on text that is not an integer;
            // Option_Gap_checking and option1_txtbox_checking rewrite such text when they run.
            this.InterPacketGap = Convert.ToInt32(this.option_Gap_txtbox.Text.ToString());
            this.PacketLength = Convert.ToInt32(this.option1_txtbox.Text.ToString());

            // Indexes 0 to 5 are the WLAN paths, which take four addresses; 6 and 7 are Bluetooth,
            // which take only box 1.
            if (this.selectedWirelessStandardIndex <= 5)
            {
                this.addr1 = this.macAddress1_txtbox.Text;
                this.addr2 = this.macAddress2_txtbox.Text;
                this.addr3 = this.macAddress3_txtbox.Text;
                this.addr4 = this.macAddress4_txtbox.Text;
            }
            else
            {
                this.BtAddress = this.macAddress1_txtbox.Text;
            }

            BackgroundWorker worker = new BackgroundWorker();
            // Runs on a thread-pool thread. Each case records the Standard for status wording,
            // fills in a default name only when the committed name is empty, posts the name to the
            // UI and calls one generator; the returned code becomes the worker's Result.
            worker.DoWork += (d, w) =>
                {
                    int statusCode = 0;
                    switch (this.selectedWirelessStandardIndex)
                    {
                        case 0:
                            wirelessStandard = Standard.AG;
                            var dataRate = this.DataRateAG;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                // Writes the field, not the property, from this thread; the next
                                // UpdateWaveformFilename call raises the change on the UI thread.
                                this.waveformFilename = GenerateSisoAgDefaultFilename(dataRate, this.PacketLength);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateSisoAgWaveform(this.path, this.waveformFilename, this.version, this.PacketLength, dataRate, this.InterPacketGap, this.addr1, this.addr2, this.addr3, this.addr4);
                            break;

                        case 1:
                            wirelessStandard = Standard.N;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateNDefaultFilename(this.McsNumber, this.BandWidth, this.PacketLength, this.GuardInterval);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            // The PPDU format is fixed to MixedMode for both n paths.
                            statusCode = this.GenerateSisoNWaveform(this.path, this.waveformFilename, this.version, this.PacketLength, this.McsNumber, this.BandWidth, this.GuardInterval, "MixedMode", this.InterPacketGap, this.addr1, this.addr2, this.addr3, this.addr4);
                            break;

                        case 2:
                            wirelessStandard = Standard.AC;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateSisoAcDefaultFilename(this.McsNumber, this.BandWidth, this.PacketLength, this.GuardInterval);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateSisoAcWaveform(this.path, this.waveformFilename, this.version, this.PacketLength, this.McsNumber, this.BandWidth, this.GuardInterval, this.InterPacketGap, this.addr1, this.addr2, this.addr3, this.addr4);
                            break;

                        case 3:
                            wirelessStandard = Standard.MIMO_N;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateNDefaultFilename(this.McsNumber, this.BandWidth, this.PacketLength, this.GuardInterval);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateMimoNWaveform(this.path, this.waveformFilename, this.version, this.PacketLength, this.McsNumber, this.BandWidth, this.GuardInterval, "MixedMode", this.InterPacketGap, this.addr1, this.addr2, this.addr3, this.addr4);
                            break;

                        case 4:
                            wirelessStandard = Standard.MIMO_AC;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateMimoAcDefaultFilename(this.McsNumber, this.BandWidth, this.PacketLength, this.GuardInterval, this.NumSpatialStreams);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateMimoAcWaveform(this.path, this.waveformFilename, this.version, this.PacketLength, this.McsNumber, this.BandWidth, this.GuardInterval, this.InterPacketGap, this.NumSpatialStreams, this.addr1, this.addr2, this.addr3, this.addr4);
                            break;

                        case 5:
                            wirelessStandard = Standard.B;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateSisoBDefaultFilename(this.DataRate, this.PacketLength, this.PreambleType);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateBWaveform(this.path, this.waveformFilename, this.version, this.PacketLength, this.DataRate, this.PreambleType, this.InterPacketGap, this.addr1, this.addr2, this.addr3, this.addr4);
                            break;

                        case 6:
                            wirelessStandard = Standard.BT;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateBluetoothDefaultFilename(this.PacketType);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateBluetoothWaveform(this.path, this.waveformFilename, this.version, this.PacketType, this.Flow, this.Arqn, this.Seqn, this.LogicalChannel, this.LogicalFlow, this.AmAddress, this.InterPacketGap, this.BtAddress);
                            break;

                        case 7:
                            wirelessStandard = Standard.EDR;

                            if (string.IsNullOrEmpty(this.waveformFilename))
                            {
                                this.waveformFilename = GenerateBluetoothDefaultFilename(this.PacketType);
                            }

                            this.UpdateWaveformFilename(this.waveformFilename);
                            statusCode = this.GenerateBluetoothEdrWaveform(this.path, this.waveformFilename, this.version, this.PacketType, this.Flow, this.Arqn, this.Seqn, this.LogicalChannel, this.LogicalFlow, this.AmAddress, this.InterPacketGap, this.BtAddress);
                            break;

                        // An index outside 0 to 7 generates nothing and reports 0 as Result.
                        default:
                            break;
                    }

                    w.Result = statusCode;
                };
            // A BackgroundWorker started from the UI thread raises this on the UI thread, so
            // controls and VSG.Waveform_cmb can be used directly here. It always clears progress,
            // reports the generation status and re-enables the buttons disabled at the start of
            // the click.
            worker.RunWorkerCompleted += (d, by) =>
            {
                this.Progress = 0;

                // generated is false after an exception or a nonzero status. Result is read only
                // when Error is null, because reading Result after an exception rethrows it.
                bool generated = by.Error == null && (int)by.Result == 0;

                if (this.uploadToInstrument && generated)
                {
                    // Both paths use WaveformFilename without an extension; UploadToFTP adds .wvd
                    // and .xml.
                    this.remoteWaveformPath = this.remotePath + this.WaveformFilename;
                    this.localWaveformPath = this.path + this.WaveformFilename;

                    try
                    {
                        UploadToFTP(this.remoteWaveformPath, this.localWaveformPath);

                        this.VSG.Waveform_cmb.Items.Add(this.remoteWaveformPath.Replace(this.defaultRemotePath, ""));
                        FileAdded();
                    }
                    catch (Exception ex)
                    {
                        // Upload failures other than the one UploadToFTP handles itself arrive
                        // here after being logged and rethrown.
                        MessageBox.Show(ex.Message, "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                // An exception message comes first. Otherwise success passes 999, which
                // UpdateStatus turns into an empty status, and a failure passes its code.
                if (by.Error != null)
                {
                    this.Status = by.Error.Message;
                }
                else
                {
                    this.UpdateStatus(generated ? 999 : (int)by.Result);
                }
                this.generate_btn.IsEnabled = true;

                this.fileManager_btn.IsEnabled = true;
                close_btn.IsEnabled = true;
                this.Cursor = oldCursor;
            }; 
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Copies the VSG waveform file list, appends the newest combo item and stores the result
        /// back. The loop with i from 1 to 1 runs once and picks Items[Count - 1], the entry added
        /// just before the call.
        /// </summary>
        private void FileAdded()
        {
            String[] list = this.VSG.GetWaveformFile();
            String[] newList = new String[list.Length + 1];
            ArrayList buildNewList = new ArrayList();
            buildNewList.AddRange(list);

            for (int i = 1; i <= 1; i++)
            {
                buildNewList.Add(this.VSG.Waveform_cmb.Items[this.VSG.Waveform_cmb.Items.Count - i]);
            }

            newList = (String[])buildNewList.ToArray(typeof(System.String));

            list = newList;

            this.VSG.SetWaveformFile(list);
        }
        /// <summary>
        /// Uploads file to FTP.
        /// </summary>
        /// <param name="strFTPFilePath">STR FTP file path.</param>
        /// <param name="strLocalFilePath">STR local file path.</param>
        /// <returns><c>true</c>, upload success<c>false</c> upload fail.</returns>
        private static bool UploadToFTP(string strFTPFilePath, string strLocalFilePath)
        {
            // Uploads the pair name.wvd, then name.xml. The loop runs twice, and after the first
            // pass both paths swap .wvd for .xml. Each pass reads the whole local file into
            // memory, sends it with the FileManager credentials and closes the response.
            try
            {
                int run = 0;

                strFTPFilePath += ".wvd";
                strLocalFilePath += ".wvd";

                while (run < 2)
                {
                    FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                    ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                    ftpRequest.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

                    byte[] buffer = File.ReadAllBytes(strLocalFilePath);
                    ftpRequest.ContentLength = buffer.Length;
                    Stream stream = ftpRequest.GetRequestStream();
                    stream.Write(buffer, 0, buffer.Length);
                    stream.Close();

                    FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpRequest.GetResponse();
                    ftpWebResponse.Close();
                    run++;
                    strFTPFilePath = strFTPFilePath.Replace(".wvd", ".xml");
                    strLocalFilePath = strLocalFilePath.Replace(".wvd", ".xml");
                }
            }
            catch (Exception ex)
            {
                // Only a 553 reply with exactly this message text becomes a dialog and a false
                // result, so the check depends on the message wording. Any other failure is logged
                // and rethrown to the caller.
                if (ex.Message.Equals("The remote server returned an error: (553) File name not allowed."))
                {
                    MessageBox.Show("File(s) could not be Uploaded, please verify that you have permission to access the selected remote folder and its parent folder(s) and then try again", "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while uploading a waveform file", ex);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Lets the worker thread set the bound property: the assignment is queued on the
        /// dispatcher and done later on the UI thread.
        /// </summary>
        private void UpdateWaveformFilename(string filename)
        {
            this.Dispatcher.BeginInvoke(
             new Action(() =>
             {
                 this.WaveformFilename = filename;
             }));
        }

        /// <summary>
        /// Turns a generator status into text. 0 gives OK, and 999, which the completion handler
        /// sends on success, gives an empty string. Codes 11 to 14 mean different things per
        /// standard and are worded by helpers that read wirelessStandard, so they are right only
        /// after the worker has set it. Any unlisted code is shown with its number.
        /// </summary>
        private void UpdateStatus(int statusCode)
        {
            string statusMessage = "OK";

            if (statusCode == 0) 
            {
                statusMessage = "OK";
            }
            else if (statusCode == 999)
            {
                statusMessage = string.Empty;
            }
            else
            {
                switch (statusCode)
                {
                    case 1:
                        statusMessage = "One or more of the expected fields in the “packetFormat” structure has not been defined.";
                        break;

                    case 2:
                        statusMessage = "One or more of the expected fields in the “address” structure has not been defined.";
                        break;

                    case 10:
                        statusMessage = "Invalid packet type";
                        break;

                    case 11:
                        // The helpers receive the current message, still OK here, and return it
                        // unchanged when the standard has no meaning for that code; code 13 for
                        // 802.11b therefore yields OK.
                        statusMessage = UpdateStatusCase11(statusMessage);
                        break;

                    case 12:
                        statusMessage = UpdateStatusCase12(statusMessage);
                        break;

                    case 13:
                        statusMessage = UpdateStatusCase13(statusMessage);
                        break;

                    case 14:
                        statusMessage = UpdateStatusCase14(statusMessage);
                        break;

                    case 15:
                        statusMessage = "Invalid Logical Flow setting (Bluetooth).";
                        break;

                    case 16:
                        statusMessage = "Invalid AM Address setting (Bluetooth).";
                        break;

                    case 20:
                        statusMessage = "Cannot open or write the wvd file.";
                        break;

                    case 21:
                        statusMessage = "Cannot open or write the xml file.";
                        break;

                    default:
                        statusMessage = string.Format("Unknow error ({0})", statusCode);
                        break;
                }
            }

            // The status is posted to the dispatcher, so this method can be called from any
            // thread.
            this.Dispatcher.BeginInvoke(
            new Action(() =>
            {
                this.Status = statusMessage;
            }));
        }

        /// <summary>
        /// Code 11 means the data rate for a/g and b, the MCS for the n and ac paths, and the flow
        /// for Bluetooth.
        /// </summary>
        private string UpdateStatusCase11(string statusMessage)
        {
            switch (this.wirelessStandard)
            {
                case Standard.AG:
                case Standard.B:
                    statusMessage = "Invalid data rate.";
                    break;

                case Standard.N:
                case Standard.AC:
                case Standard.MIMO_N:
                case Standard.MIMO_AC:
                    statusMessage = "Invalid MCS number.";
                    break;

                case Standard.BT:
                case Standard.EDR:
                    statusMessage = "Invalid flow setting.";
                    break;

                default:
                    break;
            }

            return statusMessage;
        }

        /// <summary>
        /// Code 12 means the bandwidth for n and ac, the preamble for b and ARQN for Bluetooth; a/g
        /// keeps the message passed in.
        /// </summary>
        private string UpdateStatusCase12(string statusMessage)
        {
            switch (this.wirelessStandard)
            {
                case Standard.N:
                case Standard.AC:
                case Standard.MIMO_N:
                case Standard.MIMO_AC:
                    statusMessage = "Invalid bandwidth.";
                    break;

                case Standard.B:
                    statusMessage = "Invalid preamble.";
                    break;

                case Standard.BT:
                case Standard.EDR:
                    statusMessage = "Invalid ARQN setting.";
                    break;

                default:
                    break;
            }

            return statusMessage;
        }

        /// <summary>
        /// Code 13 means the guard interval for n and ac and SEQN for Bluetooth; a/g and b keep the
        /// message passed in.
        /// </summary>
        private string UpdateStatusCase13(string statusMessage)
        {
            switch (this.wirelessStandard)
            {
                case Standard.N:
                case Standard.AC:
                case Standard.MIMO_N:
                case Standard.MIMO_AC:
                    statusMessage = "Invalid guard interval.";
                    break;

                case Standard.BT:
                case Standard.EDR:
                    statusMessage = "Invalid SEQN setting.";
                    break;

                default:
                    break;
            }

            return statusMessage;
        }

        /// <summary>
        /// Code 14 means the PPDU format for the n paths, the stream count for the ac paths and the
        /// logical channel for Bluetooth.
        /// </summary>
        private string UpdateStatusCase14(string statusMessage)
        {
            switch (this.wirelessStandard)
            {
                case Standard.N:
                case Standard.MIMO_N:
                    statusMessage = "Invalid PPDU format.";
                    break;

                case Standard.AC:
                case Standard.MIMO_AC:
                    statusMessage = "Unsupported number of spatial streams.";
                    break;

                case Standard.BT:
                case Standard.EDR:
                    statusMessage = "Invalid Logical Channel setting.";
                    break;

                default:
                    break;
            }

            return statusMessage;
        }
        #endregion

        #region Selection Properties

        private void option_Gap_txtbox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Option_Gap_checking();
        }

        private void option_Gap_txtbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.Option_Gap_checking();
            }
        }

        /// <summary>
        /// Normalises the gap text. For the two Bluetooth standards (combo index 4 or 5), a value
        /// not divisible by 625 becomes 625, so 1250 stays and 700 becomes 625; for WLAN any
        /// integer is kept. Text that is not an integer becomes 625 or 30 by the same split.
        /// </summary>
        private void Option_Gap_checking()
        {
            string value = this.option_Gap_txtbox.Text;
            int valueInt = -1;

            if (Int32.TryParse(value, out valueInt))
            {
                if (this.wirelessStandard_cmb.SelectedIndex >= 4 && valueInt % 625 != 0)
                    this.option_Gap_txtbox.Text = "625";
            }
            else
            {
                if(this.wirelessStandard_cmb.SelectedIndex >= 4)
                    this.option_Gap_txtbox.Text = "625";
                else
                    this.option_Gap_txtbox.Text = "30";
            }

            // The gap is not part of any name, but this call keeps the parsed option fields
            // current.
            this.FileNameUpdate();
        }

        #endregion

        #region FTP Network Browser

        private void browseMt8870_btn_Click(object sender, RoutedEventArgs e)
        {
            // Modal FTP browser that starts at the waveform folder and is also given this window.
            FTPBrowserWindow fTPBrowser = new FTPBrowserWindow(this.defaultRemotePath, this);
            fTPBrowser.Owner = this;
            fTPBrowser.ShowDialog();
        }
        #endregion

        #region Save Waveform to MT8870
        
        /// <summary>
        /// Checking enables the remote folder box and its browse button and colours the label;
        /// unchecking greys them out. generate_btn_Click reads the checkbox itself, so these
        /// handlers only affect the controls.
        /// </summary>
        private void saveToIntrument_chkbox_Checked(object sender, RoutedEventArgs e)
        {
            BrushConverter brushConverter = new BrushConverter();

            this.remoteFolder_lbl.Foreground = (Brush)brushConverter.ConvertFrom("#FF000088");
            this.remoteLocation_txtbox.IsEnabled = true;
            this.browseMt8870_btn.IsEnabled = true;
        }

        private void saveToIntrument_chkbox_Unchecked(object sender, RoutedEventArgs e)
        {
            this.remoteFolder_lbl.Foreground = new SolidColorBrush(Colors.SlateGray);
            this.remoteLocation_txtbox.IsEnabled = false;
            this.browseMt8870_btn.IsEnabled = false;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Checks that an address box holds at least 12 characters, all hex digits. Fewer than 12
        /// characters fail at once, while longer hex strings pass; twelve hex digits pass, and the
        /// same digits split by colons fail the pattern. A pass enables Generate and colours the
        /// text black, and a fail disables Generate and colours it red.
        /// </summary>
        private bool ValidateMACAddress(TextBox t)
        {
            if (t.Text.Length < 12)
            {
                this.generate_btn.IsEnabled = false;
                t.Foreground = new SolidColorBrush(Colors.Red);
                return false;
            }
            else
            {
                this.generate_btn.IsEnabled = true;
                t.Foreground = new SolidColorBrush(Colors.Black);
            }

            // \A and \Z anchor the whole text, so any non-hex character fails; \Z still allows one
            // trailing newline.
            if (!Regex.IsMatch(t.Text, @"\A\b[0-9a-fA-F]+\b\Z"))
            {
                this.generate_btn.IsEnabled = false;
                t.Foreground = new SolidColorBrush(Colors.Red);
                return false;
            }

            return true;
        }

       private void macAddress1_txtbox_TextChanged(object sender, TextChangedEventArgs e)
       {
            // Address 1 decides C or UC in WLAN names, so a valid edit rebuilds the name, except
            // during construction or a standard switch, when MacAddressSetting writes the box.
            if (ValidateMACAddress(macAddress1_txtbox))
            {
                if (!firstTimeRun && !this.WirelessStandardSelectionChanged)
                {
                    FileNameUpdate();
                }
            }
        }

       private void macAddress2_txtbox_TextChanged(object sender, TextChangedEventArgs e)
       {
           // For Bluetooth, boxes 2 to 4 hold N/A, which would fail the check and disable
           // Generate, so they are validated only for WLAN standards.
           if (!this.selectedWirelessStandard.Equals("Bluetooth") && !this.selectedWirelessStandard.Equals("Bluetooth EDR"))
           {
               ValidateMACAddress(macAddress2_txtbox);
           }
       }

       private void macAddress3_txtbox_TextChanged(object sender, TextChangedEventArgs e)
       {
           if (!this.selectedWirelessStandard.Equals("Bluetooth") && !this.selectedWirelessStandard.Equals("Bluetooth EDR"))
           {
               ValidateMACAddress(macAddress3_txtbox);
           }
       }

       private void macAddress4_txtbox_TextChanged(object sender, TextChangedEventArgs e)
       {
           if (!this.selectedWirelessStandard.Equals("Bluetooth") && !this.selectedWirelessStandard.Equals("Bluetooth EDR"))
           {
               ValidateMACAddress(macAddress4_txtbox);
           }
       }

        #endregion

        private void PacketGenerator_win_Closing(object sender, CancelEventArgs e)
        {
            // Activating the owner on close gives it the focus again.
            if (this.Owner != null)
            {
                this.Owner.Activate();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the MATLAB generator when called through Dispose(); the false case has nothing
        /// to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) 
            {
                this.packetGenerator.Dispose();
            }
        }
    }
}

#pragma warning restore 1591
