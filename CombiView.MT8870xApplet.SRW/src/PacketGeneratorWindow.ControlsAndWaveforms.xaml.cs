/*
 * Keeps the packet generator window's address fields, Bluetooth payload limits and default file
 * name in step with the selected waveform type, and sends waveform generation requests to the
 * MATLAB-compiled packetGenerator. GeneratedWaveformType is the shared state behind most branches:
 * it decides which address boxes are enabled and filled, and which name builder UpdateFileName
 * calls. UpdateFileName writes into fileName_txtbox, whose TextChanged handler enables the
 * generate button, and pressing Return commits the text to WaveformFilename. Each
 * Generate*Waveform method turns its arguments into MWArray values, calls one packetGenerator
 * entry point, wraps the first output in a MatlabError, and logs and rethrows on failure. All of
 * its native arrays are disposed in finally.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using MathWorks.MATLAB.NET.Arrays;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public partial class PacketGeneratorWindow
    {
        #region Private Methods

        /// <summary>
        /// Resets the four address boxes for the current waveform type, setting both their enabled
        /// state and their default text. This runs as one step, so any value the user typed is
        /// overwritten. Bluetooth LE disables every box. Classic and EDR Bluetooth enable only the
        /// first box. WLAN types enable all four.
        /// </summary>
        private void SetdefaultMacAddresses()
        {
            // Under Bluetooth LE the first box is disabled but still gets
            // DefaultBluetoothLEAddress below, so the fixed address stays visible without being
            // editable.
            macAddress1Textbox.IsEnabled = (GeneratedWaveformType != GeneratedWaveformType.BluetoothLE);
            macAddress1Label.IsEnabled = (GeneratedWaveformType != GeneratedWaveformType.BluetoothLE);

            // Boxes 2 to 4 are disabled for every Bluetooth flavour, including LE, because
            // IsBluetooth also counts BluetoothLE.
            macAddress2Textbox.IsEnabled = !IsBluetooth();
            macAddress2Label.IsEnabled = !IsBluetooth();

            macAddress3Textbox.IsEnabled = !IsBluetooth();
            macAddress3Label.IsEnabled = !IsBluetooth();

            macAddress4Textbox.IsEnabled = !IsBluetooth();
            macAddress4Label.IsEnabled = !IsBluetooth();

            // BluetoothLE is matched first, so the IsBluetooth() test under default only ever sees
            // Bluetooth, BluetoothEdr or a WLAN type.
            switch (GeneratedWaveformType)
            {
                case GeneratedWaveformType.BluetoothLE:
                    MacAddress1ToolTipText = "Bluetooth LE address for testing.";
                    MacAddress1 = DefaultBluetoothLEAddress;
                    MacAddress2 = string.Empty;
                    MacAddress3 = string.Empty;
                    MacAddress4 = string.Empty;
                    break;
                default:
                    // Classic and EDR Bluetooth use a single address, so the unused boxes 2 to 4
                    // are cleared to empty strings rather than left holding WLAN defaults.
                    if (IsBluetooth())
                    {
                        MacAddress1ToolTipText = "Bluetooth address for testing.";
                        MacAddress1 = DefaultBluetoothAddress;
                        MacAddress2 = string.Empty;
                        MacAddress3 = string.Empty;
                        MacAddress4 = string.Empty;
                    }
                    else
                    {
                        // WLAN types fill all four address fields from their defaults. The tooltip
                        // tells the user that all-F means broadcast.
                        MacAddress1ToolTipText = "Destination MAC Address. FFFFFFFFFFFF = Broadcast.";
                        MacAddress1 = DefaultMacAddress1;
                        MacAddress2 = DefaultMacAddress2;
                        MacAddress3 = DefaultMacAddress3;
                        MacAddress4 = DefaultMacAddress4;
                    }
                    break;
            }
        }

        /// <summary>
        /// True for the three Bluetooth waveform types (classic, EDR and LE). Every other waveform
        /// type is treated as WLAN by the callers here.
        /// </summary>
        private bool IsBluetooth()
        {
            return GeneratedWaveformType == GeneratedWaveformType.Bluetooth
                   || GeneratedWaveformType == GeneratedWaveformType.BluetoothEdr
                   || GeneratedWaveformType == GeneratedWaveformType.BluetoothLE;
        }

        private bool IsWlanAx()
        {
            return GeneratedWaveformType == GeneratedWaveformType.WlanAx;
        }

        /// <summary>
        /// Handles the click event of the LocalFolderBrowse control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event. This will be the sender
        /// </param>
        /// <param name="e">Event arguments</param>
        private void LocalFolderBrowseButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // Opens the WinForms folder picker at the current LocalFolder, so the dialog starts
            // where the user last saved.
            var folderBrowser = new System.Windows.Forms.FolderBrowserDialog
            {
                SelectedPath = LocalFolder, 
            };

            // The result is compared through its name, so only an OK close counts. Cancel or
            // closing the dialog leaves LocalFolder unchanged.
            var result = FolderBrowserLauncher.ShowFolderBrowser(folderBrowser, null);
            if (result.ToString() == "OK")
            {
                // GetFullPath normalises the chosen path, and the trailing backslash is appended
                // so LocalFolder always ends in a separator. A file name can then be concatenated
                // straight onto it.
                LocalFolder = Path.GetFullPath(folderBrowser.SelectedPath) + @"\";
            }
        }

        /// <summary>
        /// Handles the TextChangedHandler event of the FileNameTextBox control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event. This will be the sender
        /// </param>
        /// <param name="e">Event arguments</param>
        private void FileNameTextBoxTextChangedHandler(object sender, TextChangedEventArgs e)
        {
            // The generate button is enabled exactly when the box holds at least one character.
            // Whitespace-only text still counts as non-empty.
            if (string.IsNullOrEmpty(fileName_txtbox.Text))
            {
                generateWaveformButton.IsEnabled = false;
            }
            else
            {
                generateWaveformButton.IsEnabled = true;
            }
        }

        private void FileNameTextBoxKeyUphandler(object sender, KeyEventArgs e)
        {
            // Only the Return key commits the box text to WaveformFilename. Other typing changes
            // the textbox and the button state, but not the stored property.
            if (e.Key == Key.Return)
            {
                WaveformFilename = fileName_txtbox.Text;
            }
        }

        /// <summary>
        /// Updates the file name.
        /// </summary>
        private void UpdateFileName()
        {
            // Stays empty if the waveform type matches no case below. The textbox is then cleared
            // and the TextChanged handler disables the generate button.
            string filenameText = string.Empty;
            // Picks the default-name builder for the current waveform type. Each builder gets the
            // settings that matter for that standard, plus whether address 1 was set by the user
            // and the RF gate timing mode.
            switch (GeneratedWaveformType)
            {
                case GeneratedWaveformType.WlanB:
                    filenameText = GenerateSisoBDefaultFilename(
                        Wlan80211bDataRate, 
                        WlanPacketLength, 
                        Preamble, 
                        MacAddress1IsUserSet(),
                        RFGateTimingMode);
                    break;
                case GeneratedWaveformType.WlanAg:
                    filenameText = GenerateSisoAgDefaultFilename(
                        Wlan80211agDataRate,
                        WlanPacketLength,
                        MacAddress1IsUserSet(),
                        RFGateTimingMode);
                    break;
                case GeneratedWaveformType.WlanN:
                    filenameText = GenerateNDefaultFilename(
                        Wlan80211nMcsNumber,
                        Wlan80211nBandwidth,
                        WlanPacketLength,
                        GuardInterval,
                        PacketEncoding,
                        StbcState,
                        MacAddress1IsUserSet(),
                        RFGateTimingMode, 
                        SmoothingState);
                    break;
                case GeneratedWaveformType.WlanAc:
                    // For 802.11ac, WaveformIsMimo chooses the MIMO builder, which also takes the
                    // space-time stream count, over the SISO builder. The other arguments are the
                    // same.
                    filenameText = WaveformIsMimo ? GenerateMimoAcDefaultFilename(
                                                Wlan80211acMcsNumber,
                                                Wlan80211acNumberOfSpaceTimeStreams,
                                                Wlan80211acBandwidth,
                                                WlanPacketLength,
                                                GuardInterval,
                                                PacketEncoding,
                                                StbcState,
                                                MacAddress1IsUserSet(),
                                                RFGateTimingMode)
                                     : GenerateSisoAcDefaultFilename(
                                                Wlan80211acMcsNumber,
                                                Wlan80211acBandwidth,
                                                WlanPacketLength,
                                                GuardInterval,
                                                PacketEncoding,
                                                StbcState,
                                                MacAddress1IsUserSet(),
                                                RFGateTimingMode);
                    break;
                case GeneratedWaveformType.WlanP:
                    filenameText = GenerateSisoPDefaultFilename(
                        wlan80211pCurrentDataRate,
                        Wlan80211pBandwidth,
                        WlanPacketLength,
                        MacAddress1IsUserSet(),
                        RFGateTimingMode);

                    break;
                case GeneratedWaveformType.WlanAx:                    
                    // Maps the 802.11ax GI/LTF size enum to a short tag held in the guardInterval
                    // field; for example, GiLtfSize16x2 becomes "16LTFx2". There is no default
                    // case, so an unlisted size leaves guardInterval with whatever value it held
                    // before.
                    switch (Wlan80211axGiLtfSize)
                    {
                        
                        case enWlan80211axGiLtfSize.GiLtfSize08x1:
                            guardInterval = "08LTFx1";
                            break;
                        case enWlan80211axGiLtfSize.GiLtfSize08x2:
                            guardInterval = "08LTFx2";
                            break;
                        case enWlan80211axGiLtfSize.GiLtfSize08x4:
                            guardInterval = "08LTFx4";
                            break;
                        case enWlan80211axGiLtfSize.GiLtfSize16x2:
                            guardInterval = "16LTFx2";
                            break;
                        case enWlan80211axGiLtfSize.GiLtfSize32x4:
                            guardInterval = "32LTFx4";
                            break;
                        case enWlan80211axGiLtfSize.GiLtfSize16x1:
                            guardInterval = "16LTFx1";
                            break;
                    }
                    // The MIMO branch passes the GuardInterval property, while the SISO branch
                    // passes the guardInterval field set by the switch above. Both prefix the name
                    // with the PPDU format's description text.
                    filenameText = WaveformIsMimo ? GenerateMimoAxDefaultFilename(
                                                Wlan80211axPpduFormat.GetDescription(),
                                                Wlan80211axMcsNumber,
                                                Wlan80211axNumberOfSpaceTimeStreams,
                                                Wlan80211axBandwidth,
                                                WlanPacketLength,
                                                GuardInterval,
                                                PacketEncoding,
                                                StbcState,
                                                MacAddress1IsUserSet(),
                                                RFGateTimingMode)
                                     : GenerateSisoAxDefaultFilename(
                                                Wlan80211axPpduFormat.GetDescription(),
                                                Wlan80211axMcsNumber,
                                                Wlan80211axBandwidth,
                                                WlanPacketLength,
                                                guardInterval,
                                                PacketEncoding,
                                                StbcState,
                                                MacAddress1IsUserSet(),
                                                RFGateTimingMode);
                    break;
                // Classic and EDR Bluetooth differ only in which packet-type property goes to the
                // shared Bluetooth name builder.
                case GeneratedWaveformType.Bluetooth:
                    filenameText = GenerateBluetoothDefaultFilename(
                        PacketTypeBt,
                        BluetoothPayloadLength,
                        RFGateTimingMode);
                    break;
                case GeneratedWaveformType.BluetoothEdr:
                    filenameText = GenerateBluetoothDefaultFilename(
                        PacketTypeBtEdr,
                        BluetoothPayloadLength,
                        RFGateTimingMode);
                    break;
                // LE uses an overload that also takes the long-range coding scheme, so S2 and S8
                // waveforms get different names.
                case GeneratedWaveformType.BluetoothLE:
                    filenameText = GenerateBluetoothDefaultFilename(
                        PacketTypeBLE,
                        BLRCodingScheme,
                        BluetoothPayloadLength,
                        RFGateTimingMode);
                    break;
            }

            // Setting Text here raises TextChanged, which re-evaluates the generate button. It
            // does not touch WaveformFilename, which changes only on Return.
            fileName_txtbox.Text = filenameText;
        }

        /// <summary>
        /// Returns a slot-based spacing count for a Bluetooth packet type. Classic and EDR types
        /// come from a fixed table, while LE types are worked out by packetGenerator from the
        /// current payload length and coding scheme.
        /// </summary>
        private int GetPacketRepetitionRate(BluetoothPacketType packetType)
        {
            switch (packetType)
            {
                // The one-slot-sized group (null, poll and the DH1 variants) returns 2. The DH3
                // group returns 4 and the DH5 group returns 6, one more than the slot count of
                // each DH type.
                case BluetoothPacketType.btNull: 
                case BluetoothPacketType.btPoll: 
                case BluetoothPacketType.btDH1:
                case BluetoothPacketType.bt2DH1:
                case BluetoothPacketType.bt3DH1: 
                    return 2;

                case BluetoothPacketType.btDH3:
                case BluetoothPacketType.bt2DH3:
                case BluetoothPacketType.bt3DH3: 
                    return 4;

                case BluetoothPacketType.btDH5:
                case BluetoothPacketType.bt2DH5:
                case BluetoothPacketType.bt3DH5:
                    return 6;

                // LE, LE 2M and LE long-range types have no fixed value, so a 1x1 MATLAB struct
                // describing the packet is built and handed to CalculateInterGapSlots.
                case BluetoothPacketType.ble:
                case BluetoothPacketType.b2le:
                case BluetoothPacketType.blr:
                    {
                        var fieldNames = new[] { TypeFieldName, PayloadLengthFieldName, BLRCodingSchemeFieldName };
                        var packetFormat = new MWStructArray(1, 1, fieldNames);
                        // The struct's type field is the enum's description string, not its
                        // numeric value.
                        packetFormat[TypeFieldName, new[] { 1 }] = (MWArray)packetType.GetDescription();
                        // The payload length is cast to double because MATLAB numeric arrays
                        // default to double precision.
                        packetFormat[PayloadLengthFieldName, new[] { 1 }] = (MWArray)(double)BluetoothPayloadLength;
                        // Any scheme other than S2 is sent as "S8". The field is filled for ble
                        // and b2le too, not only blr.
                        packetFormat[BLRCodingSchemeFieldName, new[] { 1 }] = (MWArray)(BLRCodingScheme == BleLRCodingScheme.S2 ? "S2" : "S8");

                        try
                        {
                            // Two outputs are requested, and the second one (index 1) is read back
                            // as an integer slot count.
                            var returnValue = packetGenerator.CalculateInterGapSlots(2, packetFormat);
                            return ((MWNumericArray)returnValue[1]).ToScalarInteger();
                        }
                        catch (Exception e)
                        {
                            // The failure is logged with the same message the generate methods use
                            // and then rethrown, so the caller still sees the original exception.
                            SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                            throw;
                        }
                        finally
                        {
                            // The struct wraps native MATLAB memory. It is disposed on both the
                            // success path and the failure path.
                            packetFormat.Dispose();
                        }
                    }

                // Any type not listed falls back to 2, the same as the one-slot group.
                default:
                    return 2;
            }
        }

        /// <summary>
        /// LE packet types default to a 37-length payload. Every other type defaults to its table
        /// maximum, so null and poll default to 0.
        /// </summary>
        private int GetDefaultBtPayloadLength(BluetoothPacketType packetType)
        {
            if(packetType == BluetoothPacketType.ble || packetType == BluetoothPacketType.b2le || packetType == BluetoothPacketType.blr)
            {
                return 37;
            }
            else
            {
                return MaximumPayloadLengthForPacket(packetType);
            }
        }

        /// <summary>
        /// Set the maximum payload length control value depending on the packet type.
        /// </summary>
        private void UpdateBtPayloadLengthLimits(BluetoothPacketType packetType, IntegerNumericEntryBox payloadLengthNumericEntryBox)
        {   
            // The lower bound is always 0. With null or poll the maximum is also 0, which pins the
            // box to 0.
            payloadLengthNumericEntryBox.Minimum = 0;
            payloadLengthNumericEntryBox.Maximum = MaximumPayloadLengthForPacket(packetType);
        }

        /// <summary>
        /// Upper payload-length limit per Bluetooth packet type. EDR types allow more than their
        /// basic-rate counterparts of the same slot size; for example, DH1 gives 27, 2-DH1 gives 54
        /// and 3-DH1 gives 83.
        /// </summary>
        private int MaximumPayloadLengthForPacket(BluetoothPacketType packetType)
        {
            switch (packetType)
            {
                // Null and poll packets carry no payload, so their limit is 0.
                case BluetoothPacketType.btNull:
                    return 0;
                case BluetoothPacketType.btPoll:
                    return 0;

                case BluetoothPacketType.btDH1:
                    return 27;
                case BluetoothPacketType.btDH3:
                    return 183;
                case BluetoothPacketType.btDH5:
                    return 339;

                case BluetoothPacketType.bt2DH1: 
                    return 54;
                case BluetoothPacketType.bt2DH3: 
                    return 367;
                case BluetoothPacketType.bt2DH5:
                    return 679;
                case BluetoothPacketType.bt3DH1: 
                    return 83;
                case BluetoothPacketType.bt3DH3: 
                    return 552;
                case BluetoothPacketType.bt3DH5: 
                    return 1021;

                // All three LE variants share one limit of 255.
                case BluetoothPacketType.ble:
                case BluetoothPacketType.b2le:
                case BluetoothPacketType.blr:
                    return 255;
                // Unknown types return 0, so the payload entry box is pinned to 0 for them as
                // well.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Opens the Bluetooth advanced options as a modal dialog owned by this window. The window
        /// is passed in so the dialog can work on its settings. ShowDialog blocks until the dialog
        /// closes.
        /// </summary>
        private void HandleAdvanceOptionsButtonClick(object sender, RoutedEventArgs e)
        {
            var advanceOptionsWindow = new BluetoothAdvanceOptionsWindows(this)
            {
                Owner = this
            };
            advanceOptionsWindow.ShowDialog();
        }

        /// <summary>
        /// The same modal pattern as the Bluetooth dialog, used for the 802.11ax advanced options.
        /// </summary>
        private void HandleAdvanceOptionsButtonClick_WlanAx(object sender, RoutedEventArgs e)
        {
            var advanceOptionsWindow = new WlanAxAdvanceOptionsWindow(this)
            {
                Owner = this
            };
            advanceOptionsWindow.ShowDialog();
        }
        
        /// <summary>
        /// Generates a SISO 802.11a/g waveform file through packetGenerator and returns the MATLAB
        /// error struct as a MatlabError. Exceptions are logged and rethrown, not turned into a
        /// MatlabError.
        /// </summary>
        public MatlabError GenerateSisoAgWaveform(
            string path,
            string filename,
            string version,
            int packetLength,
            int dataRate,
            int interPacketGap,
            RFGateTimingMode rfGateTimingMode, 
            string address1,
            string address2,
            string address3,
            string address4
            )
        {
            // Each string becomes a MATLAB char array. These, together with the packet format, the
            // addresses and the applet wrapper, are native objects released in finally.
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;
            // The packet format helper takes interPacketGap before dataRate, which is a different
            // order from this method's own parameters.
            var packetFormat = CreateSisoAGPacketFormat(packetLength, interPacketGap, dataRate, rfGateTimingMode);
            var addressArray = CreateAddress(address1, address2, address3, address4);
            // Wraps this window as a MATLAB object so the generator receives a reference to the
            // applet.
            var applet = new MWObjectArray(this);

            try
            {
                // One output is requested, and the MATLAB side returns a single error struct in
                // slot 0. The 802.11n SISO path calls this same entry point with a different
                // packet format.
                var returnValue = packetGenerator.GenerateSisoAgnPacketFile(
                    1,
                    pathArray,
                    filenameArray,
                    packetFormat,
                    addressArray,
                    versionArray,
                    applet);

                // A MatlabError is returned even when generation worked, so the caller has to
                // inspect it rather than rely on an exception.
                return new MatlabError((MWStructArray)returnValue[0]);
            }
            catch (Exception e)
            {
                // Logged with a fixed message and rethrown, so the finally block still disposes
                // every array before the exception leaves.
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                throw;
            }
            finally
            {
                // All six native arrays are disposed in the order they were created.
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetFormat.Dispose();
                addressArray.Dispose();
                applet.Dispose();
            }
        }

        /// <summary>
        /// The 802.11n SISO counterpart of GenerateSisoAgWaveform. Its packet format adds MCS,
        /// bandwidth, guard interval, PPDU format, encoding and smoothing. No STBC setting is
        /// passed here.
        /// </summary>
        public MatlabError GenerateSisoNWaveform(
            string path,
            string filename,
            string version,
            int packetLength,
            int mcsNum,
            int bandwidth,
            string guardInterval,
            PacketEncoding packetEncoding,
            string ppduFormat,
            int interPacketGap,
            RFGateTimingMode rfGateTimingMode, 
            SmoothingState smoothingState,
            string address1,
            string address2,
            string address3,
            string address4
            )
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;
            var packetFormat = CreateSisoNPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, ppduFormat, packetEncoding, rfGateTimingMode, smoothingState);
            var addressArray = CreateAddress(address1, address2, address3, address4);
            var applet = new MWObjectArray(this);

            try
            {
                // Uses the same combined a/g/n entry point as the a/g method. The two paths differ
                // only in the packet format struct.
                var returnValue = packetGenerator.GenerateSisoAgnPacketFile(
                    1,
                    pathArray,
                    filenameArray,
                    packetFormat,
                    addressArray,
                    versionArray,
                    applet);

                return new MatlabError((MWStructArray)returnValue[0]);
            }
            catch (Exception e)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetFormat.Dispose();
                addressArray.Dispose();
                applet.Dispose();
            }
        }

        /// <summary>
        /// Generates SISO P waveform.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="filename">The filename.</param>
        /// <param name="version">The version.</param>
        /// <param name="packetLength">Length of the packet.</param>
        /// <param name="dataRate">The data rate.</param>
        /// <param name="bandwidth">The bandwidth.</param>
        /// <param name="interPacketGap">The inter packet gap.</param>
        /// <param name="rfGateTimingMode">The RF gate timing mode.</param>
        /// <param name="address1">The address1.</param>
        /// <param name="address2">The address2.</param>
        /// <param name="address3">The address3.</param>
        /// <param name="address4">The address4.</param>
        public MatlabError GenerateSisoPWaveform(
            string path,
            string filename,
            string version,
            int packetLength,
            double dataRate,
            int bandwidth,
            int interPacketGap,
            RFGateTimingMode rfGateTimingMode, 
            string address1,
            string address2,
            string address3,
            string address4
            )
        {
            // The 802.11p path follows the same marshalling pattern. The data rate is a double
            // here, unlike the integer a/g rate, and the bandwidth goes into the packet format.
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;
            var packetFormat = CreateSisoPPacketFormat(packetLength, interPacketGap, dataRate, bandwidth, rfGateTimingMode);
            var addressArray = CreateAddress(address1, address2, address3, address4);
            var applet = new MWObjectArray(this);

            try
            {
                // 802.11p has its own generator entry point. It still requests one output and
                // returns the error struct from slot 0.
                var returnValue = packetGenerator.GenerateSisoPPacketFile(
                    1,
                    pathArray,
                    filenameArray,
                    packetFormat,
                    addressArray,
                    versionArray,
                    applet);

                return new MatlabError((MWStructArray)returnValue[0]);
            }
            catch (Exception e)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetFormat.Dispose();
                addressArray.Dispose();
                applet.Dispose();
            }
        }

        /// <summary>
        /// The 802.11n MIMO variant. It adds the STBC state to the packet format and routes to the
        /// shared MIMO entry point.
        /// </summary>
        public MatlabError GenerateMimoNWaveform(
            string path,
            string filename,
            string version,
            int packetLength,
            int mcsNum,
            int bandwidth,
            string guardInterval,
            PacketEncoding packetEncoding,
            StbcState stbcState,
            string ppduFormat,
            int interPacketGap,
            RFGateTimingMode rfGateTimingMode, 
            SmoothingState smoothingState,
            string address1,
            string address2,
            string address3,
            string address4
            )
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;
            var packetFormat = CreateMimoNPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, ppduFormat, packetEncoding, stbcState, rfGateTimingMode, smoothingState);
            var addressArray = CreateAddress(address1, address2, address3, address4);
            var applet = new MWObjectArray(this);

            try
            {
                // GenerateMimoPacketFile is shared with the 802.11ac MIMO path. The packet format
                // struct is what tells the two standards apart.
                var returnValue = packetGenerator.GenerateMimoPacketFile(
                    1,
                    pathArray,
                    filenameArray,
                    packetFormat,
                    addressArray,
                    versionArray,
                    applet);
                return new MatlabError((MWStructArray)returnValue[0]);
            }
            catch (Exception e)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetFormat.Dispose();
                addressArray.Dispose();
                applet.Dispose();
            }
        }

        /// <summary>
        /// 802.11ac SISO generation. The bandwidth arrives as the Wlan80211acBW enum and is
        /// narrowed to int for the packet format.
        /// </summary>
        public MatlabError GenerateSisoAcWaveform(string path,
            string filename,
            string version,
            int packetLength,
            int mcsNum,
            Wlan80211acBW bandwidth,
            string guardInterval,
            PacketEncoding packetEncoding,
            int interPacketGap,
            RFGateTimingMode rfGateTimingMode,
            string address1,
            string address2,
            string address3,
            string address4)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;
            // The (int) cast sends the enum's underlying integer to MATLAB, so the MATLAB side
            // depends on the numeric values the enum members are declared with.
            var packetFormat = CreateSisoAcPacketFormat(packetLength, interPacketGap, mcsNum, (int)bandwidth, guardInterval, packetEncoding, rfGateTimingMode);
            var addressArray = CreateAddress(address1, address2, address3, address4);
            var applet = new MWObjectArray(this);

            try
            {
                // 802.11ac SISO has its own generator entry point. It follows the same
                // single-output, slot-0 error pattern as the others.
                var returnValue = packetGenerator.GenerateSisoAcPacketFile(1, pathArray, filenameArray, packetFormat, addressArray, versionArray, applet);
                return new MatlabError((MWStructArray)returnValue[0]);
            }
            catch (Exception e)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetFormat.Dispose();
                addressArray.Dispose();
                applet.Dispose();
            }
        }

        /// <summary>
        /// 802.11ac MIMO generation. Beyond the SISO inputs it adds the stream count and STBC
        /// state, and it uses the shared MIMO entry point.
        /// </summary>
        public MatlabError GenerateMimoAcWaveform(
            string path,
            string filename,
            string version,
            int packetLength,
            int mcsNum,
            Wlan80211acBW bandwidth,
            string guardInterval,
            PacketEncoding packetEncoding,
            StbcState stbcState,
            int interPacketGap,
            int numStreams,
            RFGateTimingMode rfGateTimingMode, 
            string address1,
            string address2,
            string address3,
            string address4)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;
            // numStreams sits between the guard interval and the encoding in this helper's
            // argument list, which differs from this method's own parameter order.
            var packetFormat = CreateMimoAcPacketFormat(packetLength, interPacketGap, mcsNum, (int)bandwidth, guardInterval, numStreams, packetEncoding, stbcState, rfGateTimingMode);
            var addressArray = CreateAddress(address1, address2, address3, address4);
            var applet = new MWObjectArray(this);

            try
            {
                // This is the same MIMO entry point that GenerateMimoNWaveform uses, and the
                // packet format built above is what selects 802.11ac behaviour.
                var returnValue = packetGenerator.GenerateMimoPacketFile(
                    1,
                    pathArray,
                    filenameArray,
                    packetFormat,
                    addressArray,
                    versionArray,
                    applet);
                return new MatlabError((MWStructArray)returnValue[0]);
            }
            catch (Exception e)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", e);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetFormat.Dispose();
                addressArray.Dispose();
                applet.Dispose();
            }
        }
        #endregion
    }
}
