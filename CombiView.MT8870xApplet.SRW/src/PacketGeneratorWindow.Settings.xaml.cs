/*
 * Keeps the packet generator window's waveform settings consistent, resets them to per-type
 * defaults, creates the MATLAB-backed PacketGenerator off the UI thread and uploads generated
 * files to the module over FTP. PropertyChangedHandler dispatches on property name: some cases
 * adjust dependent settings or control states, and most end by calling UpdateFileName so the file
 * name follows the settings. InitializeWaveformTypeSettings runs from Setup and again whenever
 * GeneratedWaveformType changes. It assigns defaults through property setters, so the order of its
 * assignments decides what the dependent cases see. Shared state includes
 * wlan80211pCurrentDataRate, packetGenerator and the remote path fields that Setup builds from the
 * module IP address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.SRWireless.PacketGen;
using MathWorks.MATLAB.NET.Arrays;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public partial class PacketGeneratorWindow : Window, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        #region Private Static Methods
        
        /// <summary>
        /// Generates the filename for a Bluetooth waveform.
        /// </summary>
        /// <param name="packetType">The packet type.</param>
        /// <param name="blrCodingScheme">The <see cref="BleLRCodingScheme"/>.</param>
        /// <param name="payloadLength">The payload length.</param>
        /// <param name="rfGateTimingMode">The RF gate timing mode.</param>
        /// <returns>The generated filename.</returns>
        private static string GenerateBluetoothDefaultFilename(
            BluetoothPacketType packetType, 
            BleLRCodingScheme blrCodingScheme,
            int payloadLength, 
            RFGateTimingMode rfGateTimingMode)
        {
            // The coding scheme digit is added only for the blr packet type and stays empty for
            // every other type.
            var blrCodingSchemeNumber = string.Empty;
            if (packetType == BluetoothPacketType.blr)
            {
                // Any scheme other than S2 gives "8".
                blrCodingSchemeNumber = blrCodingScheme == BleLRCodingScheme.S2 ? "2" : "8";
            }

            // Advanced RF gate timing inserts "_EH_" between the payload length and the closing
            // "C"; standard timing inserts nothing.
            var advancedMode = string.Empty;
            if (rfGateTimingMode == RFGateTimingMode.advanced)
            {
                advancedMode = "_EH_";
            }

            // Example: blr with S2, payload 37 and standard timing gives "MV887040A_" +
            // description + "2_37C". A non-blr type with payload 255 and advanced timing gives
            // "MV887040A_" + description + "_255_EH_C".
            return string.Format(
                "MV887040A_{0}{1}_{2}{3}C", 
                packetType.GetDescription(),
                blrCodingSchemeNumber,
                payloadLength,
                advancedMode);
        }

        /// <summary>
        /// The methods upload the provided path to FTP by consuming FTP protocol.
        /// </summary>
        /// <param name="strFTPFilePath">The Ftp upload path on the Instrument.</param>
        /// <param name="strLocalFilePath">The Local file path.</param>
        /// <returns>True/False.</returns>
        private static bool UploadToFTP(string strFTPFilePath, string strLocalFilePath)
        {
            // Uploads a waveform as two files: first the ".wvd" file and then the ".xml" file.
            // Both paths are passed without an extension. Returns true only when both uploads
            // complete. A 553 error with the exact message text shows a message box and returns
            // false. Any other exception is logged and rethrown. If the .xml pass fails, the .wvd
            // file is already on the server.
            try
            {
                var iterations = 0;
                // The extension is added here, so callers pass the base name. Both the remote and
                // the local path get the same extension.
                strFTPFilePath = strFTPFilePath + ".wvd";
                strLocalFilePath = strLocalFilePath + ".wvd";
                // The loop runs exactly twice: iteration 0 sends .wvd and iteration 1 sends .xml.
                while (iterations < 2)
                {
                    // An FtpWebRequest can be sent only once, so each pass creates a new request.
                    var request = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                    // A WebProxy with no address makes the request connect directly instead of
                    // using the default system proxy.
                    request.Proxy = new WebProxy();
                    request.Method = WebRequestMethods.Ftp.UploadFile; // Specifies the command to be sent to the FTP server. 
                    request.Credentials = new NetworkCredential(FileManager.FtpUser, FileManager.FtpPassword); // Specifies the credentials of the FTP connection.
                    // The whole file is read into memory. A missing local file throws here and
                    // reaches the general catch, where it is logged and rethrown.
                    var bytes = File.ReadAllBytes(strLocalFilePath); // Reads the Local file into a byte array to be transferred.
                    // ContentLength must be set before GetRequestStream is opened.
                    request.ContentLength = bytes.Length;
                    
                    // Transfers the bytes of the selected file to the FTP server.
                    var requestStream = request.GetRequestStream();
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                    
                    // GetResponse finishes the transfer. An error reply from the server is thrown
                    // here as a WebException.
                    using (var ftpResponse = (FtpWebResponse)request.GetResponse())
                    {
                        ftpResponse.Close();
                    }

                    iterations = iterations + 1;
                    // Switches both paths from ".wvd" to ".xml" for the second pass.
                    strFTPFilePath = strFTPFilePath.Replace(".wvd", ".xml");
                    strLocalFilePath = strLocalFilePath.Replace(".wvd", ".xml");
                }     
            }
            catch (Exception exception)
            {
                // Only this exact message text is treated as a permission problem. It is the only
                // error that returns false instead of being rethrown.
                if (exception.Message.Equals("The remote server returned an error: (553) File name not allowed."))
                {
                    MessageBox.Show(
                        "File(s) could not be Uploaded, please verify that you have permission to access the selected remote folder and its parent folder(s) and then try again", 
                        "File Copy Error",
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);

                    return false;
                }

                // The exception is logged before `throw;` rethrows it with its original stack
                // trace, so the caller decides how to report it.
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while uploading a waveform file", exception);
                throw;
            }

            return true;
        }

        #endregion Private Static Methods

        #region Private Methods

        /// <summary>
        /// Creates the names and descriptions for the available instrument emulations.
        /// </summary>
        private void CreateAvailableWaveformTypes()
        {
            // Pairs each GeneratedWaveformType value with the DisplayedText of its
            // ReNamingAttribute, in the order Enum.GetValues returns them. Every enum field must
            // carry that attribute, because indexing [0] throws when it is missing.
            availableWaveformTypes = new List<Tuple<GeneratedWaveformType, string>>();
            foreach (GeneratedWaveformType waveformType
                in Enum.GetValues(typeof(GeneratedWaveformType)))
            {
                var emulationTypeString = string.Empty;
                // Reflection finds the public static field whose name matches the enum value. The
                // attribute is on the field, not on the value.
                foreach (var fieldInfo in typeof(GeneratedWaveformType)
                    .GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField)
                    .Where(fieldInfo => fieldInfo.Name == waveformType.ToString()))
                {
                    emulationTypeString = ((ReNamingAttribute)fieldInfo
                        .GetCustomAttributes(typeof(ReNamingAttribute), false)[0])
                        .DisplayedText;
                    // Field names are unique, so the loop ends after the first match.
                    break;
                }

                availableWaveformTypes.Add(Tuple.Create(waveformType, emulationTypeString));
            }
        }

        /// <summary>
        /// Provide base implementation for raising the <see cref="PropertyChangedEventHandler"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Every property notification in this class goes through here. PropertyChangedHandler
            // then receives the name.
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // If something needs to be done when a property changes that cannot be done in the setter
        // of the property, it should be done here.
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Each case routes one property name to the follow-up work it needs. Names not listed
            // fall to the default case and only regenerate the file name.
            switch (e.PropertyName)
            {
                case "GeneratedWaveformType":
                    GeneratedWaveformTypeChanged();
                    break;
                case "Wlan80211nMcsNumber":
                    Wlan80211nMcsNumberChanged();
                    break;
                case "Wlan80211acMcsNumber":
                // The MCS number and the stream count both decide MIMO and STBC, so they share one
                // handler. The ax and be pairs below follow the same rule.
                case "Wlan80211acNumberOfSpaceTimeStreams":
                    Wlan80211acMcsDataChanged();
                    break;
                case "Wlan80211axMcsNumber":
                case "Wlan80211axNumberOfSpaceTimeStreams":
                    Wlan80211axMcsDataChanged();
                    break;
                case "Wlan80211beMcsNumber":
                case "Wlan80211beNumberOfSpaceTimeStreams":
                    Wlan80211beMcsDataChanged();
                    break;
                // STBC is forced off whenever the waveform is not MIMO. For 802.11ac it is also
                // forced off when the space-time stream count is odd, for example 3.
                case "WaveformIsMimo":
                    if (!WaveformIsMimo)
                    {
                        StbcState = StbcState.off;
                    }
                    else if ((GeneratedWaveformType == GeneratedWaveformType.WlanAc)
                        && ((Wlan80211acNumberOfSpaceTimeStreams % 2) != 0))
                    {
                        StbcState = StbcState.off;
                    }
                    break;
                case "Wlan80211axBandwidth":
                    // Only a 20 MHz 802.11ax bandwidth lets the user choose the encoding. Any
                    // other bandwidth forces LDPC and locks the combo box.
                    if (Wlan80211axBandwidth == 20)
                    {
                        wlan80211axEncodingComboBox.IsEnabled = true;
                    }
                    else
                    {
                        PacketEncoding = PacketEncoding.ldpc;
                        wlan80211axEncodingComboBox.IsEnabled = false;
                    }

                    UpdateFileName();
                    break;
                case "Wlan80211p5MHzDataRate":
                    // All three data-rate properties feed wlan80211pCurrentDataRate.
                    // Wlan80211pBandwidthChanged uses that value to carry the rate over when the
                    // bandwidth changes.
                    CurrentWlan80211pDataRateChanged(Wlan80211p5MHzDataRate);
                    break;
                case "Wlan80211p10MHzDataRate":
                    CurrentWlan80211pDataRateChanged(Wlan80211p10MHzDataRate);
                    break;
                case "Wlan80211p20MHzDataRate":
                    CurrentWlan80211pDataRateChanged(Wlan80211p20MHzDataRate);
                    break;
                case "Wlan80211pBandwidth":
                    Wlan80211pBandwidthChanged();
                    break;
                case "PacketTypeBt":
                    // Each Bluetooth flavour passes its own payload box and label, so one method
                    // serves all three panels.
                    BluetoothPacketChanged(PacketTypeBt, bluetoothPayloadLengthNumericEntryBox, bluetoothPayloadLengthLabel);
                    break;
                case "PacketTypeBtEdr":
                    BluetoothPacketChanged(PacketTypeBtEdr, bluetoothEdrPayloadLengthNumericEntryBox, bluetoothEdrPayloadLengthLabel);
                    break;
                case "PacketTypeBLE":
                    BluetoothPacketChanged(PacketTypeBLE, bluetoothLEPayloadLengthNumericEntryBox, bluetoothLEPayloadLengthLabel);
                    break;
                case "BLRCodingScheme":
                    // The LE repetition rate depends on the coding scheme, so it is recomputed
                    // here. The file name is not regenerated in this case.
                    PacketRepetitionRate = GetPacketRepetitionRate(PacketTypeBLE);
                    break;
                case "BluetoothPayloadLength":
                    // Only the LE repetition rate depends on the payload length. Other Bluetooth
                    // types only need a new file name.
                    if (GeneratedWaveformType == GeneratedWaveformType.BluetoothLE)
                    {
                        PacketRepetitionRate = GetPacketRepetitionRate(PacketTypeBLE);
                    }

                    UpdateFileName();
                    break;
                case "IsUploadToInstrumentEnabled":
                    // While the checkbox is disabled, ShowOnDisabled keeps the tooltip visible so
                    // the reason for disabling can still be read. Enabling it removes the tooltip.
                    if (IsUploadToInstrumentEnabled)
                    {
                        saveToIntrumentCheckBox.ToolTip = null;
                        ToolTipService.SetShowOnDisabled(saveToIntrumentCheckBox, false);
                    }
                    else
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine("Uploading is not available when in simulation mode");
                        sb.Append("or when using GPIB to control the module.");
                        saveToIntrumentCheckBox.ToolTip = sb.ToString();
                        ToolTipService.SetShowOnDisabled(saveToIntrumentCheckBox, true);
                    }

                    break;
                // These names are listed only so that they skip the default UpdateFileName call.
                case "PacketGeneratorVersion":
                case "WaveformFileVersion":
                case "LocalFolder":
                case "RemoteFolder":
                    break; // we don't want to update the filename for these
                default:
                    // Any unlisted property, such as packet length or guard interval, regenerates
                    // the file name.
                    UpdateFileName();
                    break;
            }
        }

        /// <summary>
        /// Caches the rate of the combo box that raised the change, then refreshes the file name.
        /// </summary>
        private void CurrentWlan80211pDataRateChanged(double newDataRate)
        {
            wlan80211pCurrentDataRate = newDataRate;
            UpdateFileName();
        }

        /// <summary>
        /// Shows only the data-rate combo box for the new bandwidth. The cached rate is kept if it
        /// is one of the listed values for that bandwidth; otherwise the fallback rate is assigned.
        /// Any bandwidth other than 5 or 10 is treated as 20 MHz. Example: 18.0 at 10 MHz becomes
        /// 13.5 at 5 MHz, while 6.0 at 20 MHz stays 6.0 at 10 MHz.
        /// </summary>
        private void Wlan80211pBandwidthChanged()
        {
            if (Wlan80211pBandwidth == 5)
            {
                wlan80211p5MHzDataRateComboBox.Visibility = Visibility.Visible;
                wlan80211p10MHzDataRateComboBox.Visibility = Visibility.Hidden;
                wlan80211p20MHzDataRateComboBox.Visibility = Visibility.Hidden;
                // Comparisons are exact double equality against the listed rates.
                if ((wlan80211pCurrentDataRate == 3.0)
                    || (wlan80211pCurrentDataRate == 4.5)
                    || (wlan80211pCurrentDataRate == 6.0)
                    || (wlan80211pCurrentDataRate == 9.0)
                    || (wlan80211pCurrentDataRate == 12.0))
                {
                    Wlan80211p5MHzDataRate = wlan80211pCurrentDataRate;
                }
                else
                {
                    Wlan80211p5MHzDataRate = 13.5;
                    // The fallback also updates the cache, so the next bandwidth switch starts
                    // from the rate now shown.
                    wlan80211pCurrentDataRate = Wlan80211p5MHzDataRate;
                }
            }
            else if (Wlan80211pBandwidth == 10)
            {
                wlan80211p5MHzDataRateComboBox.Visibility = Visibility.Hidden;
                wlan80211p10MHzDataRateComboBox.Visibility = Visibility.Visible;
                wlan80211p20MHzDataRateComboBox.Visibility = Visibility.Hidden;
                if ((wlan80211pCurrentDataRate == 3.0)
                    || (wlan80211pCurrentDataRate == 4.5)
                    || (wlan80211pCurrentDataRate == 6.0)
                    || (wlan80211pCurrentDataRate == 9.0)
                    || (wlan80211pCurrentDataRate == 12.0)
                    || (wlan80211pCurrentDataRate == 18.0)
                    || (wlan80211pCurrentDataRate == 24.0))
                {
                    Wlan80211p10MHzDataRate = wlan80211pCurrentDataRate;
                }
                else
                {
                    // 10 MHz fallback. Rates not in the list above, such as 4.5 coming from 5 MHz,
                    // keep their value, while 36.0 becomes 27.0.
                    Wlan80211p10MHzDataRate = 27.0;
                    wlan80211pCurrentDataRate = Wlan80211p10MHzDataRate;
                }
            }
            else
            {
                wlan80211p5MHzDataRateComboBox.Visibility = Visibility.Hidden;
                wlan80211p10MHzDataRateComboBox.Visibility = Visibility.Hidden;
                wlan80211p20MHzDataRateComboBox.Visibility = Visibility.Visible;
                // The 20 MHz list leaves out 3.0 and 4.5, so those rates fall back to 54.0.
                if ((wlan80211pCurrentDataRate == 6.0)
                    || (wlan80211pCurrentDataRate == 9.0)
                    || (wlan80211pCurrentDataRate == 12.0)
                    || (wlan80211pCurrentDataRate == 18.0)
                    || (wlan80211pCurrentDataRate == 24.0))
                {
                    Wlan80211p20MHzDataRate = wlan80211pCurrentDataRate;
                }
                else
                {
                    Wlan80211p20MHzDataRate = 54.0;
                    wlan80211pCurrentDataRate = Wlan80211p20MHzDataRate;
                }
            }

            UpdateFileName();
        }

        private void Wlan80211nMcsNumberChanged()
        {
            // MCS 32 locks the bandwidth controls and raises 20 MHz to 40. Any other bandwidth is
            // left unchanged, and the controls are unlocked again for any other MCS.
            if (Wlan80211nMcsNumber == 32)
            {
                wlan80211nBandwidthComboBox.IsEnabled = false;
                wlan80211nBandwidthLabel.IsEnabled = false;
                if (Wlan80211nBandwidth == 20)
                {
                    Wlan80211nBandwidth = 40;
                }
            }
            else
            {
                wlan80211nBandwidthComboBox.IsEnabled = true;
                wlan80211nBandwidthLabel.IsEnabled = true;
            }

            // Example: MCS 12 maps to 2 streams, so the waveform is MIMO; MCS 7 and MCS 32 map to
            // 1 stream, so it is not.
            WaveformIsMimo = GetNumberOf80211nSpatialStreams(Wlan80211nMcsNumber) > 1;

            UpdateFileName();
        }

        /// <summary>
        /// Maps 802.11n MCS indexes to spatial streams in blocks of eight: 0–7 → 1, 8–15 → 2, 16–23
        /// → 3, 24–31 → 4, and 32 → 1.
        /// </summary>
        private int GetNumberOf80211nSpatialStreams(int mcsNumber)
        {
            if ((0 <= mcsNumber) && (mcsNumber <= 7))
            {
                return 1;
            }
            
            if ((8 <= mcsNumber) && (mcsNumber <= 15))
            {
                return 2;
            }
            
            if ((16 <= mcsNumber) && (mcsNumber <= 23))
            {
                return 3;
            }
            
            if ((24 <= mcsNumber) && (mcsNumber <= 31))
            {
                return 4;
            }
            
            if (mcsNumber == 32)
            {
                return 1;
            }
            
            // Negative values and values above 32 throw instead of returning a count.
            throw new ArgumentOutOfRangeException("mcsNumber", "The 802.11n MCS number must be between 0 and 32.");
        }

        /// <summary>
        /// handles the changet to Wlan802.11ac MCS.
        /// </summary>
        private void Wlan80211acMcsDataChanged()
        {
            // MIMO means more than one space-time stream. An odd count above one, such as 3,
            // forces STBC off; 2 or 4 leave it unchanged. A count of 1 clears WaveformIsMimo, and
            // the WaveformIsMimo case of PropertyChangedHandler turns STBC off if that change is
            // raised.
            WaveformIsMimo = Wlan80211acNumberOfSpaceTimeStreams > 1;

            if (WaveformIsMimo && ((Wlan80211acNumberOfSpaceTimeStreams % 2) != 0))
            {
                StbcState = StbcState.off;
            }

            UpdateFileName();
        }

        /// <summary>
        /// Handles the change to Wlan802.11ax MCS.
        /// </summary>
        private void Wlan80211axMcsDataChanged()
        {
            // Same rule as 802.11ac, applied to the 802.11ax stream count.
            WaveformIsMimo = Wlan80211axNumberOfSpaceTimeStreams > 1;

            if (WaveformIsMimo && ((Wlan80211axNumberOfSpaceTimeStreams % 2) != 0))
            {
                StbcState = StbcState.off;
            }

            UpdateFileName();
        }

        /// <summary>
        /// Handles the change to Wlan802.11be MCS.
        /// </summary>
        private void Wlan80211beMcsDataChanged()
        {
            // Same rule as 802.11ac, applied to the 802.11be stream count.
            WaveformIsMimo = Wlan80211beNumberOfSpaceTimeStreams > 1;

            if (WaveformIsMimo && ((Wlan80211beNumberOfSpaceTimeStreams % 2) != 0))
            {
                StbcState = StbcState.off;
            }

            UpdateFileName();
        }

        /// <summary>
        /// Reapplies every packet-type–dependent setting for one Bluetooth panel: repetition rate,
        /// default payload length, payload limits, the enabled state of the payload controls, LR
        /// coding scheme visibility, the tooltip and the file name.
        /// </summary>
        private void BluetoothPacketChanged(BluetoothPacketType packetType, IntegerNumericEntryBox payloadLengthNumericEntryBox, Label payloadLengthLabel)
        {
            // Re-enabled first so that leaving a poll or null type restores the controls; the
            // check below disables them again only for those two types.
            payloadLengthNumericEntryBox.IsEnabled = true;
            payloadLengthLabel.IsEnabled = true;
            
            PacketRepetitionRate = GetPacketRepetitionRate(packetType);
            // The payload length is reset to the new type's default before its limits are applied.
            BluetoothPayloadLength = GetDefaultBtPayloadLength(packetType);
            UpdateBtPayloadLengthLimits(packetType, payloadLengthNumericEntryBox);

            if ((packetType == BluetoothPacketType.btPoll) || (packetType == BluetoothPacketType.btNull))
            {
                payloadLengthNumericEntryBox.IsEnabled = false;
                payloadLengthLabel.IsEnabled = false;
            }

            // The coding scheme controls apply only to blr. Collapsed removes them from the layout
            // for every other type.
            bluetoothLRCodingSchemeLabel.Visibility = packetType == BluetoothPacketType.blr ? Visibility.Visible : Visibility.Collapsed;
            bluetoothLRCodingSchemeComboBox.Visibility = packetType == BluetoothPacketType.blr ? Visibility.Visible : Visibility.Collapsed;

            // The tooltip minimum is always 0; the maximum comes from
            // MaximumPayloadLengthForPacket for the current type.
            payloadLengthNumericEntryBox.ToolTip = string.Format("Packet payload length. Maximum: {0} bytes, minimum: {1} bytes",
                MaximumPayloadLengthForPacket(packetType),
                0);

            UpdateFileName();
            // Notifies bindings that BLEBandwidth should be read again after the packet type
            // change.
            OnPropertyChanged("BLEBandwidth");
        }

        private void GeneratedWaveformTypeChanged()
        {
            // Defaults must be reset before the file name is rebuilt, so the name reflects the new
            // type's settings.
            InitializeWaveformTypeSettings();
            UpdateFileName();
        }

        /// <summary>
        /// Builds PacketGenerator on a BackgroundWorker with the window disabled. On failure the
        /// error is logged, shown and the window closes. On success the generator version is read
        /// and the window is re-enabled.
        /// </summary>
        private void CreatepacketGenerator()
        {
            // Block User interaction and show Busy cursor
            waitCursorService.Show();
            // Disabling the window keeps the user from starting work before packetGenerator
            // exists.
            IsEnabled = false;

            var packetGeneratorCreationWorker = new BackgroundWorker();

            packetGeneratorCreationWorker.DoWork += (sender, args) =>
            {
                try
                {
                    // The constructor runs on the worker thread, so the UI thread is not blocked
                    // while it runs.
                    packetGenerator = new PacketGenerator();
                }
                catch (Exception ex)
                {
                    const string message = "Failed to create the Waveform File Generator";
                    SRWApplet.LogException(message, ex);
                    var builder = new StringBuilder(message);
                    builder.AppendLine();
                    builder.AppendLine(ex.Message);
                    MessageBox.Show(
                        builder.ToString(), 
                        "Error Creating Waveform File Generator", 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Hand);
                }
            };

            packetGeneratorCreationWorker.RunWorkerCompleted += (sender, args) =>
            {
                // The completed handler treats a null packetGenerator as failed creation, because
                // the catch block leaves it unassigned.
                if (packetGenerator == null)
                {
                    // Creation failed, close this window
                    Close();
                }
                else
                {
                    // Creation succeeded
                    // Get the MATLAB packet generator version
                    MWArray[] packetGeneratorVersion = packetGenerator.PacketGenVersionNumber(1);

                    // The argument 1 requests one output array. Its first element is read as a
                    // char array and converted to the version string.
                    PacketGeneratorVersion = ((MWCharArray)packetGeneratorVersion[0]).ToString(); ;

                    // Unblock user interaction.
                    IsEnabled = true;
                }
            };

            // Returns at once; the window stays disabled until RunWorkerCompleted runs.
            packetGeneratorCreationWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Sets up the window's starting state: WlanB defaults, the local folder and the file name,
        /// whether uploading is allowed, and the FTP paths. Upload is enabled only when the module
        /// IP address is not empty.
        /// </summary>
        private void Setup()
        {
            // the default
            GeneratedWaveformType = GeneratedWaveformType.WlanB;

            // Reset the settings of the selected waveform type to their default values.
            InitializeWaveformTypeSettings();

            // local storage path
            if (!Directory.Exists(defaultLocalPath))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(defaultLocalPath);
            }

            LocalFolder = defaultLocalPath;
            Progress = 0.0;

            UpdateFileName();

            // An empty IP address disables uploading, and the PropertyChangedHandler case for
            // IsUploadToInstrumentEnabled explains why in the tooltip.
            if (vsgController.ModuleIpAddress != string.Empty)
            {
                UploadToInstrument = true;
                IsUploadToInstrumentEnabled = true;
            }
            else
            {
                UploadToInstrument = false;
                IsUploadToInstrumentEnabled = false;
            }

            // remote storage path
            // Sets the remote upload path on the module for storing the uploaded waveform file.
            var ipAddress = vsgController.ModuleIpAddress;
            remoteRootPath = "ftp://" + ipAddress + "/user/";
            remoteRootFolder = remoteRootPath + "waveform/";
            RemoteFolder = remoteRootFolder.Replace(remoteRootPath, string.Empty);
        }

        private void CloseButtonHandler(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is pressed, which is why it is called from
            // this handler.
            DragMove();
        }

        /// <summary>
        /// Initialize waveform type specific settings.
        /// </summary>
        private void InitializeWaveformTypeSettings()
        {
            // Settings shared by every type are reset first; each case then overrides only what
            // differs for its type. The setters can trigger PropertyChangedHandler cases, so the
            // order of assignments inside each case matters.
            WlanPacketLength = 1024;
            InterPacketGap = 30;
            RFGateTimingMode = RFGateTimingMode.standard;
            packetParametersGroupBoxSub.Visibility = Visibility.Hidden;
            packetParametersGroupBox.Header = "Packet Parameters";
            switch (GeneratedWaveformType)
            {
                case GeneratedWaveformType.WlanB:
                    SetdefaultMacAddresses();
                    Wlan80211bDataRate = "11";
                    Preamble = "Long";
                    InitializeWlanPacketLengthNumericEntryBox(wlan80211bPacketLengthNumericEntryBox);
                    InitializeInterPacketGapNumericEntryBox(wlan80211bInterPacketGapNumericEntryBox);
                    break;
                case GeneratedWaveformType.WlanAg:
                    SetdefaultMacAddresses();
                    Wlan80211agDataRate = 54;
                    GuardInterval = "Long";
                    InitializeWlanPacketLengthNumericEntryBox(wlan80211agPacketLengthNumericEntryBox);
                    InitializeInterPacketGapNumericEntryBox(wlan80211agInterPacketGapNumericEntryBox);
                    break;
                case GeneratedWaveformType.WlanN:
                    SetdefaultMacAddresses();
                    // MCS 7 is 1 stream, so the waveform starts as non-MIMO.
                    Wlan80211nMcsNumber = 7;
                    // Called directly so that the bandwidth controls and WaveformIsMimo are
                    // updated here even if setting the same MCS number raises no change.
                    Wlan80211nMcsNumberChanged();
                    // Set after the MCS handler; MCS 7 leaves the bandwidth combo enabled with 40
                    // selected.
                    Wlan80211nBandwidth = 40;
                    GuardInterval = "Long";
                    PacketEncoding = PacketEncoding.bcc;
                    StbcState = StbcState.off;
                    SmoothingState = SmoothingState.on;
                    InitializeWlanPacketLengthNumericEntryBox(wlan80211nPacketLengthNumericEntryBox);
                    InitializeInterPacketGapNumericEntryBox(wlan80211nInterPacketGapNumericEntryBox);
                    break;
                case GeneratedWaveformType.WlanAc:
                    SetdefaultMacAddresses();
                    // MCS 9 with one space-time stream; the direct call below then clears
                    // WaveformIsMimo.
                    Wlan80211acMcsNumber = 9;
                    Wlan80211acNumberOfSpaceTimeStreams = 1;
                    Wlan80211acMcsDataChanged();
                    Wlan80211acBandwidth = Wlan80211acBW.MHz80;
                    GuardInterval = "Long";
                    PacketEncoding = PacketEncoding.bcc;
                    StbcState = StbcState.off;
                    InitializeWlanPacketLengthNumericEntryBox(wlan80211acPacketLengthNumericEntryBox);
                    InitializeInterPacketGapNumericEntryBox(wlan80211acInterPacketGapNumericEntryBox);
                    break;
                case GeneratedWaveformType.WlanAx:
                    SetdefaultMacAddresses();

                    // 802.11ax Address 4 option should be disabled by default.
                    macAddress4Textbox.IsEnabled = !IsWlanAx();
                    macAddress4Label.IsEnabled = !IsWlanAx();
                    MacAddress4 = string.Empty;

                    // Changing the packet parameter title to Packet Parameters 2
                    packetParametersGroupBox.Header = "Packet Parameters 2";

                    // 802.11ax PPDU mode Should be SU by default.
                    Wlan80211axPpduFormat = enWlan80211axPpduFormat.PpduFormatSu;
                    // The PPDU format stays fixed at single user; the user cannot change it.
                    wlan80211axPpduFormatComboBox.IsEnabled = false;
                    Wlan80211axMcsNumber = 11;
                    Wlan80211axNumberOfSpaceTimeStreams = 1;
                    // An 80 MHz bandwidth triggers the PropertyChangedHandler case that forces
                    // LDPC and locks the encoding combo; the next line also sets LDPC explicitly.
                    Wlan80211axBandwidth = 80;
                    Wlan80211axGiLtfSize = enWlan80211axGiLtfSize.GiLtfSize08x2;
                    PacketEncoding = PacketEncoding.ldpc;
                    Wlan80211axGarritix = enWlan80211axGARRITIX.GarritixOff;
                    StbcState = StbcState.off;
                    RFGateTimingMode = RFGateTimingMode.advanced;
                    InitializeWlanPacketLengthNumericEntryBox(wlan80211axPsduLengthNumericEntryBox);
                    // Set after the box is initialized, replacing the common default of 1024 with
                    // 4096. 4096 lies within the box's 100–65536 range.
                    WlanPacketLength = 4096;
                    InitializeInterPacketGapNumericEntryBox(wlan80211axInterPacketGapNumericEntryBox);
                    MPDUMaxSize = DefaultMPDUMaxSize;
                    break;

                case GeneratedWaveformType.WlanP:
                    SetdefaultMacAddresses();

                    // These must be initialized before setting Wlan80211pBandwidth property to 10 or 5 because 
                    // otherwise when one or both of them is set to its min value, the Wlan80211pBandwidth property
                    // can't be updated to 10 or 5 because one or both of these data rates would be invalid.
                    Wlan80211p20MHzDataRate = 54.0;
                    Wlan80211p10MHzDataRate = 27.0;
                    Wlan80211p5MHzDataRate = 13.5;

                    // 10 MHz is the default. The combo box visibility is also set directly below.
                    Wlan80211pBandwidth = 10;
                    wlan80211p5MHzDataRateComboBox.Visibility = Visibility.Hidden;
                    wlan80211p10MHzDataRateComboBox.Visibility = Visibility.Visible;
                    InitializeWlanPacketLengthNumericEntryBox(wlan80211pPacketLengthNumericEntryBox);
                    InitializeInterPacketGapNumericEntryBox(wlan80211pInterPacketGapNumericEntryBox);
                    break;

                case GeneratedWaveformType.Bluetooth:
                    SetdefaultMacAddresses();
                    PacketTypeBt = BluetoothPacketType.btDH1;
                    BluetoothPacketChanged(PacketTypeBt, bluetoothPayloadLengthNumericEntryBox, bluetoothPayloadLengthLabel);
                    // Classic and EDR Bluetooth start with AM address 7 and the advanced defaults;
                    // the LE case sets neither.
                    BluetoothAmAddress = 7;
                    DefaultAdvancedBluetoothOptions();
                    break;

                case GeneratedWaveformType.BluetoothEdr:
                    SetdefaultMacAddresses();
                    PacketTypeBtEdr = BluetoothPacketType.bt2DH1;
                    BluetoothPacketChanged(PacketTypeBtEdr, bluetoothEdrPayloadLengthNumericEntryBox, bluetoothEdrPayloadLengthLabel);
                    BluetoothAmAddress = 7;
                    DefaultAdvancedBluetoothOptions();
                    break;

                case GeneratedWaveformType.BluetoothLE:
                    SetdefaultMacAddresses();
                    PacketTypeBLE = BluetoothPacketType.ble;
                    BluetoothPacketChanged(PacketTypeBLE, bluetoothLEPayloadLengthNumericEntryBox, bluetoothLEPayloadLengthLabel);
                    break;
            }

            // Runs after the switch, so only the grid for the chosen type is visible.
            SetPacketParameterSettingsVisibility(GeneratedWaveformType);
        }

        private void DefaultAdvancedBluetoothOptions()
        {
            // Resets the advanced Bluetooth header fields: Flow 1, ARQN, SEQN, logical channel and
            // logical flow 0.
            Flow = 1;
            Arqn = 0;
            Seqn = 0;
            LogicalChannel = 0;
            LogicalFlow = 0;
        }

        /// <summary>
        /// Initializes the specified WLAN Packet Length numeric entry box turning on or off settings for wlan type.
        /// </summary>
        /// <param name="packetLengthNumericEntryBox">The packet length numeric entry box.</param>
        private void InitializeWlanPacketLengthNumericEntryBox(IntegerNumericEntryBox packetLengthNumericEntryBox)
        {
            // The range is 100 bytes up to the per-type maximum. Example: WlanAc gives 100–65536
            // in steps of 4, with "(must be a multiple of 4)" in the tooltip; WlanB gives 100–4096
            // in steps of 1.
            var maximumPacketLength = GetMaximumWlanPacketLength(GeneratedWaveformType);
            packetLengthNumericEntryBox.Minimum = 100;
            packetLengthNumericEntryBox.Maximum = maximumPacketLength;
            packetLengthNumericEntryBox.StepValue = GeneratedWaveformType == GeneratedWaveformType.WlanAc ? 4 : 1;
            packetLengthNumericEntryBox.ToolTip = string.Format("Packet payload length{0}. Maximum: {1} bytes, minimum: {2} bytes",
                GeneratedWaveformType == GeneratedWaveformType.WlanAc ? " (must be a multiple of 4)" : string.Empty,
                maximumPacketLength,
                100);
        }

        /// <summary>
        /// Initializes the specified inter packet gap numbericentry box turing on or off settings for wlan type.
        /// </summary>
        /// <param name="interPacketGapNumericEntryBox">The inter packet gap numeric entry box.</param>
        private void InitializeInterPacketGapNumericEntryBox(IntegerNumericEntryBox interPacketGapNumericEntryBox)
        {
            // The gap range is fixed for every WLAN type at 1–25000 µs, and the tooltip repeats
            // these limits.
            interPacketGapNumericEntryBox.Minimum = 1;
            interPacketGapNumericEntryBox.Maximum = 25000;
            interPacketGapNumericEntryBox.ToolTip = string.Format("Gap between packets. Maximum: {0} µs, minimum: {1} µs",
                25000,
                1);
        }

        /// <summary>
        /// Sets the packet parameter settings visibility based on the waveform type.
        /// </summary>
        /// <param name="waveformType">Type of the waveform.</param>
        private void SetPacketParameterSettingsVisibility(GeneratedWaveformType waveformType)
        {
            // Each grid is visible only when its type matches, so exactly one grid shows for any
            // listed type. Hidden keeps the grid's layout space, unlike Collapsed.
            wlan80211bPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.WlanB ? Visibility.Visible : Visibility.Hidden;
            wlan80211agPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.WlanAg ? Visibility.Visible : Visibility.Hidden;
            wlan80211nPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.WlanN ? Visibility.Visible : Visibility.Hidden;
            wlan80211acPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.WlanAc ? Visibility.Visible : Visibility.Hidden;
            wlan80211axPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.WlanAx ? Visibility.Visible : Visibility.Hidden;
            wlan80211pPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.WlanP ? Visibility.Visible : Visibility.Hidden;
            bluetoothPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.Bluetooth ? Visibility.Visible : Visibility.Hidden;
            bluetoothEdrPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.BluetoothEdr ? Visibility.Visible : Visibility.Hidden;
            bluetoothLEPacketParametersGrid.Visibility = waveformType == GeneratedWaveformType.BluetoothLE ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Gets the maximum length of the wlan packet.
        /// </summary>
        /// <param name="waveformType">Type of the waveform.</param>
        /// <returns>Maximum length of the wlan packet.</returns>
        private int GetMaximumWlanPacketLength(GeneratedWaveformType waveformType)
        {
            // Returns the upper limit used by InitializeWlanPacketLengthNumericEntryBox. Only the
            // WLAN cases call it here.
            switch (waveformType)
            {
                case GeneratedWaveformType.WlanB:
                    return 4096;
                case GeneratedWaveformType.WlanAg:
                    return 4095;
                case GeneratedWaveformType.WlanN:
                    return 65535;
                case GeneratedWaveformType.WlanAc:
                    return 65536;
                case GeneratedWaveformType.WlanAx:
                    return 65536;
                case GeneratedWaveformType.WlanP:
                    return 4095;
                // Any other type, including the Bluetooth types, gets 1.
                default:
                    // this default should never be reached because users cannot choose
                    // any other waveform type than one of the above.
                    return 1;
            }
        }
        #endregion Private Methods
    }
}
