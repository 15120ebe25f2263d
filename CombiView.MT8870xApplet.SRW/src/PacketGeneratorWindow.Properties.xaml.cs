/*
 * Code-behind for a WPF window that collects packet-generation settings (WLAN a/g, n, ac, ax, be,
 * p and Bluetooth BR, EDR, LE) and turns them into single-element MATLAB structs describing one
 * packet format. Every settable value sits in a bindable property; most setters raise
 * PropertyChanged only on a real change, and the constructor subscribes PropertyChangedHandler
 * before building the packet generator and running Setup, so changes made during startup reach
 * that handler. Validation goes through the IDataErrorInfo indexer, which checks MAC addresses and
 * the waveform file version. A worker thread reports progress through UpdateProgress, which
 * marshals the value onto the window's dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using MathWorks.MATLAB.NET.Arrays;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for PacketGeneratorWindow.xaml.
    /// </summary>
    public partial class PacketGeneratorWindow : Window, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        /// <summary>
        /// Built from the all-users Documents folder plus a fixed subfolder; the trailing backslash
        /// lets a file name be appended directly. The @ before Environment is only a verbatim
        /// identifier prefix and changes nothing.
        /// </summary>
        private readonly string defaultLocalPath = @Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\Rendalor\CombiView\SRWApplet\SRW Waveform File\";
        /// <summary>
        /// MAC addresses are kept as 12 hex digits with no separators; the setters below uppercase
        /// every new value, so the stored form stays uppercase.
        /// </summary>
        private string macAddress1 = "FFFFFFFFFFFF";
        private string macAddress2 = "202222222202";
        private string macAddress3 = "505555555505";
        private string macAddress4 = "644D20030000";
        /// <summary>
        /// These three strings start empty and change only through the Wlan80211bDataRate,
        /// GuardInterval and Preamble setters.
        /// </summary>
        private string wlan80211bDataRate = string.Empty;
        private string guardInterval = string.Empty;
        private string preambleType = string.Empty;
        /// <summary>
        /// Default version string; the indexer checks it through ValidateWaveformFileVersion
        /// whenever the "WaveformFileVersion" binding asks for errors.
        /// </summary>
        private string waveformFileVersion = "01.00.00";
        /// <summary>
        /// Starting selections for the classic, EDR and LE packet-type choices; BLEBandwidth
        /// derives its result from the LE one.
        /// </summary>
        private BluetoothPacketType packetTypeBt = BluetoothPacketType.btDH1;
        private BluetoothPacketType packetTypeBtEdr = BluetoothPacketType.bt2DH1;
        private BluetoothPacketType packetTypeBLE = BluetoothPacketType.ble;
        /// <summary>
        /// Flow and the other Bluetooth header values below have setters that raise no
        /// PropertyChanged, so a change made from code does not refresh bound controls.
        /// </summary>
        private int flow = 1;
        /// <summary>
        /// Defaults for maximum MPDU size and nominal packet padding, the same kinds of values
        /// CreateSisoAxPacketFormat writes into the HE_SU struct.
        /// </summary>
        private int mpduMaxSize = 7991;
        private int nominalPacketPadding = 16;
        private string remoteFolder = string.Empty;

        private string remoteRootPath = string.Empty;
        private string remoteRootFolder = string.Empty;
        /// <summary>
        /// Starts true and can be changed only from inside the class through the private setter of
        /// IsUploadToInstrumentEnabled.
        /// </summary>
        private bool isUploadToInstrumentEnabled = true;

        /// <summary>
        ///  Initializes a new instance of the <see cref="PacketGeneratorWindow"/> class on the UI thread.
        /// </summary>
        /// <param name="vsgController">
        /// The VSG controller.
        /// </param>
        /// <param name="waitCursorService">
        /// The wait cursor service.
        /// </param>
        public PacketGeneratorWindow(VsgControl vsgController, IWaitCursorService waitCursorService)
        {
            // Must run first: the combo boxes, MAC textboxes and parameter-file button used below
            // exist only after the XAML has been loaded.
            InitializeComponent();

            // Add combobox items in order to display default value.
            int bw160MHZ = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // Index 2 is the third entry, "80", in both bandwidth lists built below.
            wlan80211axBandwidthComboBox.SelectedIndex = 2;
            // The option query result is compared with a fixed threshold. At or above it the
            // 802.11ax list gets a fourth entry, "160"; below it the list holds only 20, 40 and
            // 80.
            if (bw160MHZ >= 0x4e48)
            {
                wlan80211axBandwidthComboBox.Items.Add("20");
                wlan80211axBandwidthComboBox.Items.Add("40");
                wlan80211axBandwidthComboBox.Items.Add("80");
                wlan80211axBandwidthComboBox.Items.Add("160");
            }
            else
            {
                wlan80211axBandwidthComboBox.Items.Add("20");
                wlan80211axBandwidthComboBox.Items.Add("40");
                wlan80211axBandwidthComboBox.Items.Add("80");
            }

            // Unlike the 802.11ax list, the 802.11be list always includes "160" and does not
            // depend on the option check.
            wlan80211beBandwidthComboBox.SelectedIndex = 2;
            wlan80211beBandwidthComboBox.Items.Add("20");
            wlan80211beBandwidthComboBox.Items.Add("40");
            wlan80211beBandwidthComboBox.Items.Add("80");
            wlan80211beBandwidthComboBox.Items.Add("160");

            // Bindings in the XAML resolve against this window, which also makes the
            // IDataErrorInfo indexer the source of their validation messages.
            DataContext = this;
            this.vsgController = vsgController;
            this.waitCursorService = waitCursorService;
           
            // The subscription comes before the population and setup steps so that every
            // OnPropertyChanged raised during CreateAvailableWaveformTypes, CreatepacketGenerator
            // and Setup already reaches PropertyChangedHandler.
            this.PropertyChanged += this.PropertyChangedHandler;

            // Populate Waveform Generation Standard combo box.
            this.CreateAvailableWaveformTypes();

            // Deside display or non display generateWaveformByParameterFileButton
            bool displayGenerateWaveformByParameterFileButton = false;
            // Any failure here leaves the flag false and the button hidden. The relative path is
            // resolved against the process's current working directory, not the executable's
            // folder.
            try
            {
                XDocument doc = XDocument.Load("CombiViewConfig.xml");

                // The expected shape is a root element SRWApplet with a child
                // GenerateWaveformByParameterFile whose text is exactly "ON". Element returns null
                // on a name mismatch, and the next dereference then throws; the general catch
                // handles that.
                XElement xApplet = doc.Element("SRWApplet");
                XElement xDispGenerateWaveformByParameterFileButton = xApplet.Element("GenerateWaveformByParameterFile");
                // The comparison is ordinal and case-sensitive, so "on" or " ON " leave the button
                // hidden.
                if (xDispGenerateWaveformByParameterFileButton.Value == "ON")
                {
                    displayGenerateWaveformByParameterFileButton = true;
                }
            }
            catch (XmlException)
            {
                // A malformed configuration file counts the same as a disabled setting.
                displayGenerateWaveformByParameterFileButton = false;
            }
            catch (Exception)
            {
                // Covers a missing file, access errors and the null dereference from a missing
                // element.
                displayGenerateWaveformByParameterFileButton = false;
            }

            if (displayGenerateWaveformByParameterFileButton)
            {
                // The button is only ever made visible here. When the setting is off, it keeps
                // whatever visibility the XAML gives it.
                generateWaveformByParameterFileButton.Visibility = Visibility.Visible;
            }

            // Initialise from SRWPacketGeneration class.
            this.CreatepacketGenerator();

            // Initialise the GUI.
            this.Setup();
        }

        /// <summary>
        /// Starting the event with an empty handler means raising it never needs a null check;
        /// subscribers added with += are chained after it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        /// <summary>
        /// Returns the list field itself rather than a copy, so a caller sees later changes to it
        /// and can also change it.
        /// </summary>
        public List<Tuple<GeneratedWaveformType, string>> AvailableWaveformTypes
        {
            get { return this.availableWaveformTypes; }
        }

        /// <summary>
        /// This setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged, unlike most setters here.
        /// </summary>
        public string PacketGeneratorVersion
        {
            get
            {
                return packetGeneratorVersion;
            }

            set
            {
                packetGeneratorVersion = value;
                this.OnPropertyChanged("PacketGeneratorVersion");
            }
        }

        /// <summary>
        /// The waveform type also controls how WlanPacketLength rounds new values. Changing the
        /// type later does not re-round a length that is already stored.
        /// </summary>
        public GeneratedWaveformType GeneratedWaveformType
        {
            get
            {
                return this.generatedWaveformType;
            }

            set
            {
                if (this.generatedWaveformType != value)
                {
                    this.generatedWaveformType = value;
                    this.OnPropertyChanged("GeneratedWaveformType");
                }
            }
        }

        /// <summary>
        /// The change test compares the raw incoming value with the stored uppercase one, so
        /// assigning "0a1b2c3d4e5f" over "0A1B2C3D4E5F" stores the same text again and still raises
        /// PropertyChanged. A null value throws at ToUpper.
        /// </summary>
        public string MacAddress1
        {
            get
            {
                return this.macAddress1;
            }

            set
            {
                if (this.macAddress1 != value)
                {
                    // ToUpper uses the current culture; for example "0a1b2c3d4e5f" becomes
                    // "0A1B2C3D4E5F".
                    this.macAddress1 = value.ToUpper();
                    this.OnPropertyChanged("MacAddress1");
                }
            }
        }

        /// <summary>
        /// Same uppercase-on-store rule as MacAddress1; the indexer validates it only while
        /// macAddress2Textbox is enabled.
        /// </summary>
        public string MacAddress2
        {
            get
            {
                return this.macAddress2;
            }


            set
            {
                if (this.macAddress2 != value)
                {
                    this.macAddress2 = value.ToUpper();
                    this.OnPropertyChanged("MacAddress2");
                }
            }
        }

        /// <summary>
        /// Same uppercase-on-store rule as MacAddress1, validated only while macAddress3Textbox is
        /// enabled.
        /// </summary>
        public string MacAddress3
        {
            get
            {
                return this.macAddress3;
            }


            set
            {
                if (this.macAddress3 != value)
                {
                    this.macAddress3 = value.ToUpper();
                    this.OnPropertyChanged("MacAddress3");
                }
            }
        }

        /// <summary>
        /// Same uppercase-on-store rule as MacAddress1, validated only while macAddress4Textbox is
        /// enabled.
        /// </summary>
        public string MacAddress4
        {
            get
            {
                return this.macAddress4;
            }


            set
            {
                if (this.macAddress4 != value)
                {
                    this.macAddress4 = value.ToUpper();
                    this.OnPropertyChanged("MacAddress4");
                }
            }
        }

        /// <summary>
        /// Gets or sets WlanPacketLength.
        /// </summary>
        public int WlanPacketLength
        {
            get
            {
                return this.wlanPacketLength;
            }

            set
            {
                if (this.wlanPacketLength != value)
                {
                    // For the WlanAc waveform type the length is snapped to the nearest multiple
                    // of 4. Math.Round breaks midpoint ties toward the even number: 1001 gives
                    // 250.25 and becomes 1000, 1002 gives 250.5 and becomes 1000, 1006 gives 251.5
                    // and becomes 1008.
                    if (this.GeneratedWaveformType == GeneratedWaveformType.WlanAc)
                    {
                        int index = (int)Math.Round((double)value / 4);
                        this.wlanPacketLength = 4 * index;
                    }
                    else
                    {
                        this.wlanPacketLength = value;
                    }

                    // The notification makes a bound textbox re-read the getter and show the
                    // rounded value. The change test used the raw value, so a value that rounds
                    // back to the stored length still notifies.
                    this.OnPropertyChanged("WlanPacketLength");
                }
            }
        }

        /// <summary>
        /// Like most properties below, the setter stores the value and notifies only when it
        /// differs from the stored one, so re-assigning the same value is silent.
        /// </summary>
        public int BluetoothPayloadLength
        {
            get
            {
                return this.bluetoothPayloadLength;
            }

            set
            {
                if (this.bluetoothPayloadLength != value)
                {
                    this.bluetoothPayloadLength = value;
                    this.OnPropertyChanged("BluetoothPayloadLength");
                }
            }
        }

        public string Wlan80211bDataRate
        {
            get
            {
                return this.wlan80211bDataRate;
            }

            set
            {
                if (this.wlan80211bDataRate != value)
                {
                    this.wlan80211bDataRate = value;

                    this.OnPropertyChanged("Wlan80211bDataRate");
                }
            }
        }

        public int Wlan80211agDataRate
        {
            get
            {
                return this.wlan80211agDataRate;
            }

            set
            {
                if (this.wlan80211agDataRate != value)
                {
                    this.wlan80211agDataRate = value;

                    this.OnPropertyChanged("Wlan80211agDataRate");
                }
            }
        }

        /// <summary>
        /// The 802.11p rates are doubles compared with exact inequality, so only a bit-for-bit
        /// equal value counts as unchanged.
        /// </summary>
        public double Wlan80211p5MHzDataRate
        {
            get
            {
                return this.wlan80211p5MHzDataRate;
            }

            set
            {
                if (this.wlan80211p5MHzDataRate != value)
                {
                    this.wlan80211p5MHzDataRate = value;

                    this.OnPropertyChanged("Wlan80211p5MHzDataRate");
                }
            }
        }

        public double Wlan80211p10MHzDataRate
        {
            get
            {
                return this.wlan80211p10MHzDataRate;
            }

            set
            {
                if (this.wlan80211p10MHzDataRate != value)
                {
                    this.wlan80211p10MHzDataRate = value;

                    this.OnPropertyChanged("Wlan80211p10MHzDataRate");
                }
            }
        }

        public double Wlan80211p20MHzDataRate
        {
            get
            {
                return this.wlan80211p20MHzDataRate;
            }

            set
            {
                if (this.wlan80211p20MHzDataRate != value)
                {
                    this.wlan80211p20MHzDataRate = value;

                    this.OnPropertyChanged("Wlan80211p20MHzDataRate");
                }
            }
        }

        public int Wlan80211nMcsNumber
        {
            get
            {
                return this.wlan80211nMcsNumber;
            }

            set
            {
                if (this.wlan80211nMcsNumber != value)
                {
                    this.wlan80211nMcsNumber = value;

                    this.OnPropertyChanged("Wlan80211nMcsNumber");
                }
            }
        }

        public int Wlan80211acMcsNumber
        {
            get
            {
                return this.wlan80211acMcsNumber;
            }

            set
            {
                if (this.wlan80211acMcsNumber != value)
                {
                    this.wlan80211acMcsNumber = value;

                    this.OnPropertyChanged("Wlan80211acMcsNumber");
                }
            }
        }

        public int Wlan80211acNumberOfSpaceTimeStreams
        {
            get
            {
                return this.wlan80211acNumberOfSpaceTimeStreams;
            }

            set
            {
                if (this.wlan80211acNumberOfSpaceTimeStreams != value)
                {
                    this.wlan80211acNumberOfSpaceTimeStreams = value;

                    this.OnPropertyChanged("Wlan80211acNumberOfSpaceTimeStreams");
                }
            }
        }

        /// <summary>
        /// The 802.11ax PPDU format, MCS, stream count, bandwidth, GI/LTF size and
        /// Wlan80211axGarritix each follow the same notify-on-change pattern.
        /// </summary>
        public enWlan80211axPpduFormat Wlan80211axPpduFormat
        {
            get
            {
                return this.wlan80211axPpduFormat;
            }

            set
            {
                if (this.wlan80211axPpduFormat != value)
                {
                    this.wlan80211axPpduFormat = value;

                    this.OnPropertyChanged("Wlan80211axPpduFormat");
                }
            }
        }

        public int Wlan80211axMcsNumber
        {
            get
            {
                return this.wlan80211axMcsNumber;
            }

            set
            {
                if (this.wlan80211axMcsNumber != value)
                {
                    this.wlan80211axMcsNumber = value;

                    this.OnPropertyChanged("Wlan80211axMcsNumber");
                }
            }
        }

        public int Wlan80211axNumberOfSpaceTimeStreams
        {
            get
            {
                return this.wlan80211axNumberOfSpaceTimeStreams;
            }

            set
            {
                if (this.wlan80211axNumberOfSpaceTimeStreams != value)
                {
                    this.wlan80211axNumberOfSpaceTimeStreams = value;

                    this.OnPropertyChanged("Wlan80211axNumberOfSpaceTimeStreams");
                }
            }
        }

        /// <summary>
        /// This stores an int that is separate from the SelectedIndex of
        /// wlan80211axBandwidthComboBox set in the constructor; nothing in the constructor links
        /// the two.
        /// </summary>
        public int Wlan80211axBandwidth
        {
            get
            {
                return this.wlan80211axBandwidth;
            }

            set
            {
                if (this.wlan80211axBandwidth != value)
                {
                    this.wlan80211axBandwidth = value;

                    this.OnPropertyChanged("Wlan80211axBandwidth");
                }
            }
        }

        public enWlan80211axGiLtfSize Wlan80211axGiLtfSize
        {
            get
            {
                return this.wlan80211axGiLtfSize;
            }

            set
            {
                if (this.wlan80211axGiLtfSize != value)
                {
                    this.wlan80211axGiLtfSize = value;

                    this.OnPropertyChanged("Wlan80211axGiLtfSize");
                }
            }
        }

        public enWlan80211axGARRITIX Wlan80211axGarritix
        {
            get
            {
                return this.wlan80211axGarritix;
            }

            set
            {
                if (this.wlan80211axGarritix != value)
                {
                    this.wlan80211axGarritix = value;

                    this.OnPropertyChanged("Wlan80211axGarritix");
                }
            }
        }

        public enWlan80211bePpduFormat Wlan80211bePpduFormat
        {
            get
            {
                return this.wlan80211bePpduFormat;
            }

            set
            {
                if (this.wlan80211bePpduFormat != value)
                {
                    this.wlan80211bePpduFormat = value;

                    this.OnPropertyChanged("Wlan80211bePpduFormat");
                }
            }
        }

        public int Wlan80211beMcsNumber
        {
            get
            {
                return this.wlan80211beMcsNumber;
            }

            set
            {
                if (this.wlan80211beMcsNumber != value)
                {
                    this.wlan80211beMcsNumber = value;

                    this.OnPropertyChanged("Wlan80211beMcsNumber");
                }
            }
        }

        public int Wlan80211beNumberOfSpaceTimeStreams
        {
            get
            {
                return this.wlan80211beNumberOfSpaceTimeStreams;
            }

            set
            {
                if (this.wlan80211beNumberOfSpaceTimeStreams != value)
                {
                    this.wlan80211beNumberOfSpaceTimeStreams = value;

                    this.OnPropertyChanged("Wlan80211beNumberOfSpaceTimeStreams");
                }
            }
        }

        public int Wlan80211beBandwidth
        {
            get
            {
                return this.wlan80211beBandwidth;
            }

            set
            {
                if (this.wlan80211beBandwidth != value)
                {
                    this.wlan80211beBandwidth = value;

                    this.OnPropertyChanged("Wlan80211beBandwidth");
                }
            }
        }

        public enWlan80211beGiLtfSize Wlan80211beGiLtfSize
        {
            get
            {
                return this.wlan80211beGiLtfSize;
            }

            set
            {
                if (this.wlan80211beGiLtfSize != value)
                {
                    this.wlan80211beGiLtfSize = value;

                    this.OnPropertyChanged("Wlan80211beGiLtfSize");
                }
            }
        }

        /// <summary>
        /// Uses the same enum type as the 802.11ax Wlan80211axGarritix, unlike the GI/LTF and PPDU
        /// properties, which have 802.11be enum types of their own.
        /// </summary>
        public enWlan80211axGARRITIX Wlan80211beGarritix
        {
            get
            {
                return this.wlan80211beGarritix;
            }

            set
            {
                if (this.wlan80211beGarritix != value)
                {
                    this.wlan80211beGarritix = value;

                    this.OnPropertyChanged("Wlan80211beGarritix");
                }
            }
        }

        public bool WaveformIsMimo
        {
            get
            {
                return this.waveformIsMimo;
            }

            // Private setter: only this class can mark the waveform as MIMO, while bindings can
            // still read the value and get notified.
            private set
            {
                if (this.waveformIsMimo != value)
                {
                    this.waveformIsMimo = value;

                    this.OnPropertyChanged("WaveformIsMimo");
                }
            }
        }
        /// <summary>
        /// Gets or sets PacketTypeBt.
        /// </summary>
        public BluetoothPacketType PacketTypeBt
        {
            get
            {
                return this.packetTypeBt;
            }

            set
            {
                if (this.packetTypeBt != value)
                {
                    this.packetTypeBt = value;
                    this.OnPropertyChanged("PacketTypeBt");
                }
            }
        }

        /// <summary>
        /// Gets or sets PacketTypeBtEdr.
        /// </summary>
        public BluetoothPacketType PacketTypeBtEdr
        {
            get
            {
                return this.packetTypeBtEdr;
            }

            set
            {
                if (this.packetTypeBtEdr != value)
                {
                    this.packetTypeBtEdr = value;
                    this.OnPropertyChanged("PacketTypeBtEdr");
                }
            }
        }

        /// <summary>
        /// Gets or sets PacketTypeBLE.
        /// </summary>
        public BluetoothPacketType PacketTypeBLE
        {
            get
            {
                return this.packetTypeBLE;
            }

            set
            {
                if (this.packetTypeBLE != value)
                {
                    this.packetTypeBLE = value;
                    this.OnPropertyChanged("PacketTypeBLE");
                }
            }
        }

        /// <summary>
        /// Gets which BLE type is selected from PacketTypeBLE.
        /// </summary>
        public int BLEBandwidth
        {
            // Computed on every read from PacketTypeBLE: b2le gives 2, and every other value,
            // including non-LE packet types, gives 1. It has no field and no notification of its
            // own; the PacketTypeBLE setter raises only "PacketTypeBLE".
            get
            {
                int retVal;
                if (this.PacketTypeBLE == BluetoothPacketType.b2le)
                {
                    retVal = 2;
                }
                else
                {
                    retVal = 1;
                }

                return retVal;
            }
        }

        public int Wlan80211nBandwidth
        {
            get
            {
                return this.wlan80211nBandwidth;
            }

            set
            {
                if (this.wlan80211nBandwidth != value)
                {
                    this.wlan80211nBandwidth = value;

                    this.OnPropertyChanged("Wlan80211nBandwidth");
                }
            }
        }

        /// <summary>
        /// The 802.11ac bandwidth is an enum value, while the n, p, ax and be bandwidths are plain
        /// ints.
        /// </summary>
        public Wlan80211acBW Wlan80211acBandwidth
        {
            get
            {
                return this.wlan80211acBandwidth;
            }

            set
            {
                if (this.wlan80211acBandwidth != value)
                {
                    this.wlan80211acBandwidth = value;

                    this.OnPropertyChanged("Wlan80211acBandwidth");
                }
            }
        }

        public int Wlan80211pBandwidth
        {
            get
            {
                return this.wlan80211pBandwidth;
            }

            set
            {
                if (this.wlan80211pBandwidth != value)
                {
                    this.wlan80211pBandwidth = value;

                    this.OnPropertyChanged("Wlan80211pBandwidth");
                }
            }
        }

        public string Preamble
        {
            get
            {
                return this.preambleType;
            }

            set
            {
                if (this.preambleType != value)
                {
                    this.preambleType = value;

                    this.OnPropertyChanged("Preamble");
                }
            }
        }

        public string GuardInterval
        {
            get
            {
                return this.guardInterval;
            }


            set
            {
                if (this.guardInterval != value)
                {
                    this.guardInterval = value;

                    // Notifies with the GuardIntervalFieldName constant rather than a
                    // "GuardInterval" literal. That same constant names the guard-interval field
                    // in the struct builders, so listeners receive whatever text the constant
                    // holds.
                    this.OnPropertyChanged(GuardIntervalFieldName);
                }
            }
        }

        public PacketEncoding PacketEncoding
        {
            get
            {
                return this.packetEncoding;
            }

            set
            {
                if (this.packetEncoding != value)
                {
                    this.packetEncoding = value;

                    this.OnPropertyChanged("PacketEncoding");
                }
            }
        }

        /// <summary>
        /// The struct builders below take no STBC argument and write "Off" for every format, so
        /// this value never reaches them.
        /// </summary>
        public StbcState StbcState
        {
            get
            {
                return this.stbcState;
            }

            set
            {
                if (this.stbcState != value)
                {
                    this.stbcState = value;

                    this.OnPropertyChanged("StbcState");
                }
            }
        }

        public SmoothingState SmoothingState
        {
            get
            {
                return this.smoothingState;
            }

            set
            {
                if (this.smoothingState != value)
                {
                    this.smoothingState = value;

                    this.OnPropertyChanged("SmoothingState");
                }
            }
        }

        public RFGateTimingMode RFGateTimingMode
        {
            get
            {
                return this.rfGateTimingMode;
            }

            set
            {
                if (this.rfGateTimingMode != value)
                {
                    this.rfGateTimingMode = value;

                    this.OnPropertyChanged("RFGateTimingMode");
                }
            }
        }

        public int BluetoothAmAddress
        {
            get
            {
                return this.bluetoothAmAddress;
            }

            set
            {
                if (this.bluetoothAmAddress != value)
                {
                    this.bluetoothAmAddress = value;

                    this.OnPropertyChanged("BluetoothAmAddress");
                }
            }
        }

        public int InterPacketGap
        {
            get
            {
                return this.interPacketGap;
            }

            set
            {
                if (this.interPacketGap != value)
                {
                    this.interPacketGap = value;

                    this.OnPropertyChanged("InterPacketGap");
                }
            }
        }

        public int PacketRepetitionRate
        {
            get
            {
                return this.packetRepetitionRate;
            }

            set
            {
                if (this.packetRepetitionRate != value)
                {
                    this.packetRepetitionRate = value;

                    this.OnPropertyChanged("PacketRepetitionRate");
                }
            }
        }

        public BleLRCodingScheme BLRCodingScheme
        {
            get
            {
                return this.blrCodingScheme;
            }

            set
            {
                if (this.blrCodingScheme != value)
                {
                    this.blrCodingScheme = value;

                    this.OnPropertyChanged("BLRCodingScheme");
                }
            }
        }

        /// <summary>
        /// Gets or sets flow.
        /// </summary>
        public int Flow
        {
            get
            {
                return this.flow;
            }

            // No change test and no notification, the same for Arqn, Seqn, LogicalChannel,
            // LogicalFlow and MPDUMaxSize.
            set
            {
                this.flow = value;
            }
        }

        /// <summary>
        /// Gets or sets arqn.
        /// </summary>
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

        /// <summary>
        /// Gets or sets seqn.
        /// </summary>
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

        /// <summary>
        /// Gets or sets logicalChannel.
        /// </summary>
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

        /// <summary>
        /// Gets or sets logicalFlow.
        /// </summary>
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

        /// <summary>
        /// Gets or sets mpduMaxSize.
        /// </summary>
        public int MPDUMaxSize
        {
             get
            {
                return this.mpduMaxSize;
            }

            set
            {
                this.mpduMaxSize = value;
            }
        }

        public string WaveformFileVersion
        {
            get
            {
                return this.waveformFileVersion;
            }

            set
            {
                if (this.waveformFileVersion != value)
                {
                    this.waveformFileVersion = value;

                    this.OnPropertyChanged("WaveformFileVersion");
                }
            }
        }

        public string LocalFolder
        {
            get
            {
                return this.localFolder;
            }

            // Private setter: only this class changes the local folder, while bindings still
            // receive "LocalFolder" notifications.
            private set
            {
                if (this.localFolder != value)
                {
                    this.localFolder = value;

                    this.OnPropertyChanged("LocalFolder");
                }
            }
        }

        public string RemoteFolder
        {
            get
            {
                return this.remoteFolder;
            }

            set
            {
                if (this.remoteFolder != value)
                {
                    this.remoteFolder = value;

                    this.OnPropertyChanged("RemoteFolder");
                }
            }
        }

        public bool UploadToInstrument
        {
            get
            {
                return this.uploadToInstrument;
            }

            set
            {
                if (this.uploadToInstrument != value)
                {
                    this.uploadToInstrument = value;

                    this.OnPropertyChanged("UploadToInstrument");
                }
            }
        }

        public string MacAddress1ToolTipText
        {
            get
            {
                return this.macAddress1ToolTipText;
            }

            private set
            {
                if (this.macAddress1ToolTipText != value)
                {
                    this.macAddress1ToolTipText = value;
                    this.OnPropertyChanged("MacAddress1ToolTipText");
                }
            }
        }

        /// <summary>
        /// Reports whether the upload choice may be changed, separately from UploadToInstrument,
        /// which holds the choice itself; it changes only from inside the class.
        /// </summary>
        public bool IsUploadToInstrumentEnabled
        {
            get
            {
                return this.isUploadToInstrumentEnabled;
            }

            private set
            {
                if (value != this.isUploadToInstrumentEnabled)
                {
                    this.isUploadToInstrumentEnabled = value;
                    this.OnPropertyChanged("IsUploadToInstrumentEnabled");
                }
            }
        }

        /// <summary>
        /// The object-level IDataErrorInfo error is always empty, so errors appear only per
        /// property through the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        public string WaveformFilename
        {
            get
            {
                return this.waveformFilename;
            }

            // Always notifies, even for an unchanged name.
            set
            {
                this.waveformFilename = value;
                this.OnPropertyChanged("WaveformFilename");
            }
        }

        public double Progress
        {
            get
            {
                return this.progress;
            }

            // Always notifies; UpdateProgress sets it on the dispatcher thread, so the resulting
            // binding update happens on that thread.
            set
            {
                this.progress = value;
                this.OnPropertyChanged("Progress");
            }
        }

        public string this[string name]
        {
            get
            {
                // WPF calls this with a bound property's name when the binding validates data
                // errors; null means no error. Disabled MAC textboxes return null, so their values
                // are not checked. Names other than the four MAC addresses and WaveformFileVersion
                // are never validated here.
                switch (name)
                {
                    case "MacAddress1":
                        return macAddress1Textbox.IsEnabled ? this.ValidateMACAddress(this.MacAddress1) : null;

                    case "MacAddress2":
                        return macAddress2Textbox.IsEnabled ? this.ValidateMACAddress(this.MacAddress2) : null;

                    case "MacAddress3":
                        return macAddress3Textbox.IsEnabled ? this.ValidateMACAddress(this.MacAddress3) : null;

                    case "MacAddress4":
                        return macAddress4Textbox.IsEnabled ? this.ValidateMACAddress(this.MacAddress4) : null;

                    case "WaveformFileVersion":
                        return this.ValidateWaveformFileVersion();

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Invoked from the SRWPacketGeneration worker thread to report the percentage complete to the UI thread.
        /// </summary>
        /// <param name="percentageComplete">The percentage of the actions required to create the waveform file that have been completed.</param>
        public void UpdateProgress(double percentageComplete)
        {
            // BeginInvoke queues the update and returns at once, so the worker thread never waits
            // for the UI. Each queued lambda keeps its own percentageComplete value.
            this.Dispatcher.BeginInvoke((Action)(() => 
            	{
            		this.Progress = percentageComplete;
            	}));
        }

        public void Dispose()
        {
            // Standard dispose pattern: the managed packet generator is released here, and
            // GC.SuppressFinalize tells the runtime that no finalizer run is needed for this
            // object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        	// With disposing false nothing is touched, because other managed objects cannot be
        	// relied on during finalization. Without a packet generator the call does nothing.
        	if (disposing && this.packetGenerator != null)
        	{
                this.packetGenerator.Dispose();
        	}
        }

        private static MWStructArray CreateSisoAGPacketFormat(
            int packetLength, int interPacketGap, int dataRate, RFGateTimingMode rfGateTimingMode)
        {
            // Each builder declares every field name it will assign when it creates the 1-by-1
            // struct; the order of this array is the field order of the struct.
            string[] fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, DataRateFieldName, RFGateTimingModeFieldName };
            MWStructArray packetFormat = new MWStructArray(1, 1, fieldNames);

            // The index array { 1 } addresses the struct's single element with MATLAB's one-based
            // indexing. The Type field tags this format as "Legacy".
            packetFormat[TypeFieldName, new int[] { 1 }] = "Legacy";
            packetFormat[PacketLengthFieldName, new int[] { 1 }] = packetLength;
            packetFormat[GapFieldName, new int[] { 1 }] = interPacketGap;
            packetFormat[DataRateFieldName, new int[] { 1 }] = dataRate;
            // Only RFGateTimingMode.standard maps to "Standard"; every other enum value becomes
            // "Enhanced". The other builders use the same mapping.
            packetFormat[RFGateTimingModeFieldName, new int[] { 1 }] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";

            return packetFormat;
        }

        private static MWStructArray CreateSisoNPacketFormat(
            int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval,
            string ppduFormat, PacketEncoding packetEncoding, RFGateTimingMode rfGateTimingMode,
            SmoothingState smoothingState)
        {
            string[] fieldNames = new string[]
            {
                TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName,
                BandwidthFieldName, GuardIntervalFieldName, PpduFormatFieldName,
                PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName, SmoothingFieldName
            };

            MWStructArray packetFormat = new MWStructArray(1, 1, fieldNames);
            // The HT format is the only builder with a PPDU format field, passed through as a
            // string, and a smoothing field: SmoothingState.off gives "Off" and any other value
            // "On".
            packetFormat[TypeFieldName, new int[] { 1 }] = "HT";
            packetFormat[PacketLengthFieldName, new int[] { 1 }] = packetLength;
            packetFormat[GapFieldName, new int[] { 1 }] = interPacketGap;
            packetFormat[McsFieldName, new int[] { 1 }] = mcs;
            packetFormat[BandwidthFieldName, new int[] { 1 }] = bandwidth;
            packetFormat[GuardIntervalFieldName, new int[] { 1 }] = guardInterval;
            packetFormat[PpduFormatFieldName, new int[] { 1 }] = ppduFormat;
            // PacketEncoding.bcc gives "Bcc"; every other value gives "Ldpc".
            packetFormat[PacketEncodingFieldName, new int[] { 1 }] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
            packetFormat[StbcFieldName, new int[] { 1 }] = "Off";
            packetFormat[RFGateTimingModeFieldName, new int[] { 1 }] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
            packetFormat[SmoothingFieldName, new int[] { 1 }] = smoothingState == SmoothingState.off ? "Off" : "On";

            return packetFormat;
        }

        private static MWStructArray CreateSisoAcPacketFormat(
            int packetLength, int interPacketGap, int mcs,
            int bandwidth, string guardInterval, PacketEncoding packetEncoding, RFGateTimingMode rfGateTimingMode)
        {
            string[] fieldNames = new string[]
            {
                TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName,
                BandwidthFieldName, GuardIntervalFieldName, PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName
            };

            // The VHT struct has the HT fields minus the PPDU format and smoothing fields.
            MWStructArray packetFormat = new MWStructArray(1, 1, fieldNames);
            packetFormat[TypeFieldName, new int[] { 1 }] = "VHT";
            packetFormat[PacketLengthFieldName, new int[] { 1 }] = packetLength;
            packetFormat[GapFieldName, new int[] { 1 }] = interPacketGap;
            packetFormat[McsFieldName, new int[] { 1 }] = mcs;
            packetFormat[BandwidthFieldName, new int[] { 1 }] = bandwidth;
            packetFormat[GuardIntervalFieldName, new int[] { 1 }] = guardInterval;
            packetFormat[PacketEncodingFieldName, new int[] { 1 }] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
            packetFormat[StbcFieldName, new int[] { 1 }] = "Off";
            packetFormat[RFGateTimingModeFieldName, new int[] { 1 }] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";

            return packetFormat;
        }

        private static MWStructArray CreateSisoAxPacketFormat(
            int packetLength, int interPacketGap, int mcs,
            int bandwidth, string guardInterval, PacketEncoding packetEncoding, RFGateTimingMode rfGateTimingMode, int mpduMaxSize, int nominalPacketPadding)
        {
            string[] fieldNames = new string[]
            {
                TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName,
                BandwidthFieldName, GuardIntervalFieldName, PacketEncodingFieldName,
                StbcFieldName, RFGateTimingModeFieldName, MPDUMaxSizeFieldName, NominalPacketPaddingFieldName
            };

            // The HE_SU struct adds MPDUMaxSize and NominalPacketPadding to the VHT field set;
            // both are written as the integers passed in.
            MWStructArray packetFormat = new MWStructArray(1, 1, fieldNames);
            packetFormat[TypeFieldName, new int[] { 1 }] = "HE_SU";
            packetFormat[PacketLengthFieldName, new int[] { 1 }] = packetLength;
            packetFormat[GapFieldName, new int[] { 1 }] = interPacketGap;
            packetFormat[McsFieldName, new int[] { 1 }] = mcs;
            packetFormat[BandwidthFieldName, new int[] { 1 }] = bandwidth;
            packetFormat[GuardIntervalFieldName, new int[] { 1 }] = guardInterval;
            packetFormat[PacketEncodingFieldName, new int[] { 1 }] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
            packetFormat[StbcFieldName, new int[] { 1 }] = "Off";
            packetFormat[RFGateTimingModeFieldName, new int[] { 1 }] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
            packetFormat[MPDUMaxSizeFieldName, new int[] { 1 }] = mpduMaxSize;
            packetFormat[NominalPacketPaddingFieldName, new int[] { 1 }] = nominalPacketPadding;

            return packetFormat;
        }

    }
}
