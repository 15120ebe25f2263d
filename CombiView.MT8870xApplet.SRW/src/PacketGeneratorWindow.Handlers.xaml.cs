/*
 * Drives waveform generation for the packet generator window. A button click freezes the input
 * controls, runs one generator routine on a BackgroundWorker according to GeneratedWaveformType,
 * then may upload the resulting file over FTP before restoring the controls. The worker and the
 * completion handler share the captured MatlabError variable and the waveformFilename field. When
 * that field is empty, the worker fills it with a default name built from the current settings and
 * pushes that name back to the UI through the Dispatcher. Small helpers report whether the first
 * MAC address differs from its default, and check the lengths of a MAC address and of the file
 * version, switching the Generate button on or off as they do. Other handlers open modal child
 * windows owned by this one, and the closing handler disposes the packet generator and reactivates
 * the owner.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Windows;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using Rendalor.SELNOVAN.SRWireless.PacketGen;
    using MathWorks.MATLAB.NET.Arrays;

    /// <summary>
    /// Interaction logic for PacketGeneratorWindow.xaml
    /// </summary>
    public partial class PacketGeneratorWindow : Window, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        /// <summary>
        /// Handler for the click event of the Generate Waveform
        /// File button.
        /// </summary>
        /// <param name="sender">
        /// Sender of the event.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleGenerateWaveformFileButtonClick(
            object sender,
            RoutedEventArgs e)
        {
            this.waitCursorService.Show();

            // The text box is read here on the UI thread, before the worker starts, because WPF
            // controls can only be read from the thread that owns them. The worker later works
            // from the waveformFilename field instead.
            this.WaveformFilename = this.fileName_txtbox.Text;

            // Every control that starts work or changes settings is disabled for the run. A second
            // click therefore cannot start another worker, and the properties the worker reads
            // stay as they were at the click. RunWorkerCompleted enables them again.
            this.generateWaveformButton.IsEnabled = false;
            this.closeButton.IsEnabled = false;
            this.wirelessStandardGroupBox.IsEnabled = false;
            this.packetParametersGroupBox.IsEnabled = false;
            this.macAddressGroupBox.IsEnabled = false;
            this.fileParametersGroupBox.IsEnabled = false;

            // The generator cache is cleared synchronously on the UI thread, so the clear is
            // finished before any generator call in DoWork.
            this.packetGenerator.PGClearCache();

            // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised back on the UI
            // thread because RunWorkerAsync is called from this click handler, which is why only
            // the completion handler touches controls directly.
            var worker = new BackgroundWorker();
            // Both lambdas capture error: DoWork replaces it with the generator's result, and the
            // completion handler reads it. If DoWork throws before assigning it, error keeps this
            // initial instance and the exception arrives in completed.Error instead.
            var error = new MatlabError();

            worker.DoWork += (_, __) =>
            {
                // Each case follows the same pattern. If no file name was typed, it builds a
                // default one from the current settings, shows that name in the UI, then calls the
                // matching generator with localFolder, the name and waveformFileVersion. The flag
                // from MacAddress1IsUserSet goes into every WLAN default name but into none of the
                // Bluetooth ones.
                switch (this.GeneratedWaveformType)
                {
                    case GeneratedWaveformType.WlanAg:
                        // A null or empty name triggers the default, while a typed name is used
                        // unchanged for both generation and upload.
                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            this.waveformFilename = GenerateSisoAgDefaultFilename(
                                this.Wlan80211agDataRate,
                                this.WlanPacketLength,
                                this.MacAddress1IsUserSet(),
                                this.RFGateTimingMode);
                        }

                        // UpdateWaveformFilename only queues the assignment on the UI thread, so
                        // the worker does not wait for the display to change before it starts
                        // generating.
                        this.UpdateWaveformFilename(this.waveformFilename);

                        // The generator's MatlabError replaces the initial one, and the completion
                        // handler treats a Code of 0 as success.
                        error = GenerateSisoAgWaveform(
                            this.localFolder,
                            this.waveformFilename,
                            this.waveformFileVersion,
                            this.WlanPacketLength,
                            this.Wlan80211agDataRate,
                            this.interPacketGap,
                            this.RFGateTimingMode,
                            this.MacAddress1,
                            this.MacAddress2,
                            this.MacAddress3,
                            this.MacAddress4);
                        break;
                    case GeneratedWaveformType.WlanN:
                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            this.waveformFilename = GenerateNDefaultFilename(
                                this.Wlan80211nMcsNumber,
                                this.Wlan80211nBandwidth,
                                this.WlanPacketLength,
                                this.GuardInterval,
                                this.PacketEncoding,
                                this.StbcState,
                                this.MacAddress1IsUserSet(),
                                this.RFGateTimingMode,
                                this.SmoothingState);
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        // WaveformIsMimo selects only the generator here; the default name above
                        // is built the same way in both cases and includes StbcState. The SISO
                        // call takes no STBC argument, and both calls pass the fixed value
                        // "MixedMode".
                        if (this.WaveformIsMimo == false)
                        {
                            error = GenerateSisoNWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211nMcsNumber,
                                this.Wlan80211nBandwidth,
                                this.GuardInterval,
                                this.PacketEncoding,
                                "MixedMode",
                                this.interPacketGap,
                                this.RFGateTimingMode,
                                this.SmoothingState,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4);
                        }
                        else
                        {
                            error = GenerateMimoNWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211nMcsNumber,
                                this.Wlan80211nBandwidth,
                                this.GuardInterval,
                                this.PacketEncoding,
                                this.StbcState,
                                "MixedMode",
                                this.interPacketGap,
                                this.RFGateTimingMode,
                                this.SmoothingState,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4);
                        }

                        break;
                    case GeneratedWaveformType.WlanAc:
                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            // For 802.11ac the default name does depend on WaveformIsMimo, and
                            // only the MIMO name includes the number of space-time streams.
                            if (this.WaveformIsMimo == false)
                            {
                                this.waveformFilename = GenerateSisoAcDefaultFilename(
                                    this.Wlan80211acMcsNumber,
                                    this.Wlan80211acBandwidth,
                                    this.WlanPacketLength,
                                    this.GuardInterval,
                                    this.PacketEncoding,
                                    this.StbcState,
                                    this.MacAddress1IsUserSet(),
                                    this.RFGateTimingMode);
                            }
                            else
                            {
                                this.waveformFilename = GenerateMimoAcDefaultFilename(
                                    this.Wlan80211acMcsNumber,
                                    this.Wlan80211acNumberOfSpaceTimeStreams,
                                    this.Wlan80211acBandwidth,
                                    this.WlanPacketLength,
                                    this.GuardInterval,
                                    this.PacketEncoding,
                                    this.StbcState,
                                    this.MacAddress1IsUserSet(),
                                    this.RFGateTimingMode);
                            }
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        // The 80+80 MHz bandwidth is tested before WaveformIsMimo, so it selects
                        // Generate80p80AcWaveform whether or not MIMO is set. The default name
                        // above, however, was chosen by the MIMO flag alone.
                        if (this.Wlan80211acBandwidth == Wlan80211acBW.MHz80p80)
                        {
                            error = Generate80p80AcWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211acMcsNumber,
                                this.GuardInterval,
                                this.PacketEncoding,
                                this.StbcState,
                                this.interPacketGap,
                                this.Wlan80211acNumberOfSpaceTimeStreams,
                                this.RFGateTimingMode,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4);
                        }
                        else if (this.WaveformIsMimo == false)
                        {
                            // The SISO 802.11ac call passes neither StbcState nor the space-time
                            // stream count, both of which the 80+80 and MIMO calls take.
                            error = GenerateSisoAcWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211acMcsNumber,
                                this.Wlan80211acBandwidth,
                                this.GuardInterval,
                                this.PacketEncoding,
                                this.interPacketGap,
                                this.RFGateTimingMode,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4);
                        }
                        else
                        {
                            error = GenerateMimoAcWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211acMcsNumber,
                                this.Wlan80211acBandwidth,
                                this.GuardInterval,
                                this.PacketEncoding,
                                this.StbcState,
                                this.interPacketGap,
                                this.Wlan80211acNumberOfSpaceTimeStreams,
                                this.RFGateTimingMode,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4);
                        }

                        break;
                    case GeneratedWaveformType.WlanB:
                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            // 802.11b is the only WLAN case whose default name and generator take
                            // the Preamble setting.
                            this.waveformFilename = GenerateSisoBDefaultFilename(
                                this.Wlan80211bDataRate,
                                this.WlanPacketLength,
                                this.Preamble,
                                this.MacAddress1IsUserSet(),
                                this.RFGateTimingMode);
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        error = GenerateBWaveform(
                            this.localFolder,
                            this.waveformFilename,
                            this.waveformFileVersion,
                            this.WlanPacketLength,
                            this.Wlan80211bDataRate,
                            this.Preamble,
                            this.interPacketGap,
                            this.RFGateTimingMode,
                            this.MacAddress1,
                            this.MacAddress2,
                            this.MacAddress3,
                            this.MacAddress4);
                        break;
                    case GeneratedWaveformType.WlanP:
                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            // This case reads the field wlan80211pCurrentDataRate rather than a
                            // property, for both the default name and the generator.
                            this.waveformFilename = GenerateSisoPDefaultFilename(
                                this.wlan80211pCurrentDataRate,
                                this.Wlan80211pBandwidth,
                                this.WlanPacketLength,
                                this.MacAddress1IsUserSet(),
                                this.RFGateTimingMode);
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        error = GenerateSisoPWaveform(
                            this.localFolder,
                            this.waveformFilename,
                            this.waveformFileVersion,
                            this.WlanPacketLength,
                            this.wlan80211pCurrentDataRate,
                            this.Wlan80211pBandwidth,
                            this.interPacketGap,
                            this.RFGateTimingMode,
                            this.MacAddress1,
                            this.MacAddress2,
                            this.MacAddress3,
                            this.MacAddress4);
                        break;

                    case GeneratedWaveformType.WlanAx:
                        {
                            // This mapping from the ax GI/LTF setting to the guardInterval field
                            // runs whether or not a file name was typed. GenerateSisoAxWaveform below
                            // receives the field guardInterval, while the default-name call
                            // receives the GuardInterval property.
                            switch (this.Wlan80211axGiLtfSize)
                            {
                                case enWlan80211axGiLtfSize.GiLtfSize08x1: this.guardInterval = "08LTFx1"; break;
                                case enWlan80211axGiLtfSize.GiLtfSize08x2: this.guardInterval = "08LTFx2"; break;
                                case enWlan80211axGiLtfSize.GiLtfSize08x4: this.guardInterval = "08LTFx4"; break;
                                case enWlan80211axGiLtfSize.GiLtfSize16x2: this.guardInterval = "16LTFx2"; break;
                                case enWlan80211axGiLtfSize.GiLtfSize32x4: this.guardInterval = "32LTFx4"; break;
                                case enWlan80211axGiLtfSize.GiLtfSize16x1: this.guardInterval = "16LTFx1"; break;
                                // A GI/LTF value not listed above leaves guardInterval at whatever
                                // it held before, and that value then reaches
                                // GenerateSisoAxWaveform.
                                default:
                                    break;

                            }
                        }

                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            if (this.WaveformIsMimo == false)
                            {
                                this.waveformFilename = GenerateMimoAxDefaultFilename(
                                    this.Wlan80211axPpduFormat.GetDescription(),
                                    this.Wlan80211axMcsNumber,
                                    this.Wlan80211axNumberOfSpaceTimeStreams,
                                    this.Wlan80211axBandwidth,
                                    this.WlanPacketLength,
                                    this.GuardInterval,
                                    this.PacketEncoding,
                                    this.StbcState,
                                    this.MacAddress1IsUserSet(),
                                    this.RFGateTimingMode);
                            }
                            else
                            {
                                this.waveformFilename = GenerateMimoAcDefaultFilename(
                                    this.Wlan80211acMcsNumber,
                                    this.Wlan80211acNumberOfSpaceTimeStreams,
                                    this.Wlan80211acBandwidth,
                                    this.WlanPacketLength,
                                    this.GuardInterval,
                                    this.PacketEncoding,
                                    this.StbcState,
                                    this.MacAddress1IsUserSet(),
                                    this.RFGateTimingMode);
                            }
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        if (this.WaveformIsMimo == false)
                        {
                            // Only the SISO 802.11ax generator receives MPDUMaxSize and
                            // nominalPacketPadding, and it takes the ax MCS and bandwidth
                            // properties.
                            error = GenerateSisoAxWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211axMcsNumber,
                                this.Wlan80211axBandwidth,
                                this.guardInterval,
                                this.PacketEncoding,
                                this.interPacketGap,
                                this.RFGateTimingMode,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4,
                                this.MPDUMaxSize,
                                this.nominalPacketPadding);
                        }
                        else
                        {
                            error = GenerateMimoAcWaveform(
                                this.localFolder,
                                this.waveformFilename,
                                this.waveformFileVersion,
                                this.WlanPacketLength,
                                this.Wlan80211acMcsNumber,
                                this.Wlan80211acBandwidth,
                                this.GuardInterval,
                                this.PacketEncoding,
                                this.StbcState,
                                this.interPacketGap,
                                this.Wlan80211acNumberOfSpaceTimeStreams,
                                this.RFGateTimingMode,
                                this.MacAddress1,
                                this.MacAddress2,
                                this.MacAddress3,
                                this.MacAddress4);
                        }
                        break;

                    case GeneratedWaveformType.Bluetooth:

                        // Bluetooth default names use only the packet type, payload length and RF
                        // gate timing mode. The classic and EDR cases call the same overload with
                        // different packet-type properties, and the LE case uses an overload that
                        // also takes BLRCodingScheme.
                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            this.waveformFilename = GenerateBluetoothDefaultFilename(
                                this.PacketTypeBt,
                                this.BluetoothPayloadLength,
                                this.RFGateTimingMode);
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        // The Bluetooth generators take a single MAC address, MacAddress1, along
                        // with header values such as Flow, Arqn, Seqn, the logical channel
                        // settings and BluetoothAmAddress.
                        error = GenerateBluetoothWaveform(
                            this.localFolder,
                            this.waveformFilename,
                            this.waveformFileVersion,
                            this.PacketTypeBt,
                            this.BluetoothPayloadLength,
                            this.Flow,
                            this.Arqn,
                            this.Seqn,
                            this.LogicalChannel,
                            this.LogicalFlow,
                            this.BluetoothAmAddress,
                            this.PacketRepetitionRate,
                            this.MacAddress1,
                            this.RFGateTimingMode);
                        break;

                    case GeneratedWaveformType.BluetoothEdr:

                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            // EDR shares the classic Bluetooth default-name overload and differs
                            // only in passing PacketTypeBtEdr.
                            this.waveformFilename = GenerateBluetoothDefaultFilename(
                                this.PacketTypeBtEdr,
                                this.BluetoothPayloadLength,
                                this.RFGateTimingMode);
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        error = GenerateBluetoothEdrWaveform(
                            this.localFolder,
                            this.waveformFilename,
                            this.waveformFileVersion,
                            this.PacketTypeBtEdr,
                            this.BluetoothPayloadLength,
                            this.Flow,
                            this.Arqn,
                            this.Seqn,
                            this.LogicalChannel,
                            this.LogicalFlow,
                            this.BluetoothAmAddress,
                            this.PacketRepetitionRate,
                            this.MacAddress1,
                            this.RFGateTimingMode);
                        break;

                    case GeneratedWaveformType.BluetoothLE:

                        if (string.IsNullOrEmpty(this.waveformFilename))
                        {
                            this.waveformFilename = GenerateBluetoothDefaultFilename(
                                this.PacketTypeBLE,
                                this.BLRCodingScheme,
                                this.BluetoothPayloadLength,
                                this.RFGateTimingMode);
                        }

                        this.UpdateWaveformFilename(this.waveformFilename);

                        // The LE generator takes none of the header values such as Flow or Arqn,
                        // but it adds BLRCodingScheme.
                        error = GenerateBluetoothLEWaveform(
                            this.localFolder,
                            this.waveformFilename,
                            this.waveformFileVersion,
                            this.PacketTypeBLE,
                            this.BluetoothPayloadLength,
                            this.PacketRepetitionRate,
                            this.MacAddress1,
                            this.RFGateTimingMode,
                            this.BLRCodingScheme,
                            false);
                        break;
                    default:
                        // The exception is thrown on the worker thread. BackgroundWorker catches
                        // it and hands it to RunWorkerCompleted as completed.Error, so the user
                        // sees this message in the error dialog instead of the application
                        // crashing.
                        throw new InvalidOperationException("Unsupported waveform type.");
                }
            };

            worker.RunWorkerCompleted += (_, completed) =>
            {
                // Progress is reset to 0 whatever the outcome of the run.
                this.Progress = 0;

                // Upload is attempted only when the generator reported code 0, the worker did not
                // throw, and UploadToInstrument is set. This condition and the failure check below
                // exclude each other, so at most one of the two paths runs.
                if (error.Code == 0 && completed.Error == null && this.UploadToInstrument)
                {
                    // Paths are joined by plain concatenation, so remoteRootPath, RemoteFolder and
                    // localFolder must each end in a separator. For example, "/root/" + "wave/" +
                    // "a.wfm" gives "/root/wave/a.wfm". WaveformFilename here is the property,
                    // which the worker set through the Dispatcher.
                    string remote = this.remoteRootPath + this.RemoteFolder + this.WaveformFilename;
                    string local = this.localFolder + this.WaveformFilename;
                    try
                    {
                        // An upload failure is reported in its own dialog and does not count as a
                        // generation failure; the controls are still re-enabled below.
                        UploadToFTP(remote, local);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                // Either signal counts as a failure: a nonzero MatlabError code from the
                // generator, or an exception thrown in DoWork.
                if (error.Code != 0 || completed.Error != null)
                {
                    var builder = new StringBuilder();
                    builder.AppendLine("Failed to generate the waveform file");
                    builder.AppendFormat("Error Code: {0}", error.Code);
                    builder.AppendLine();
                    // When the worker threw, the exception message is shown instead of the
                    // MatlabError message. The code line still prints error.Code from whichever
                    // MatlabError instance the variable held at that point.
                    builder.AppendFormat("Error Message: {0}", completed.Error != null ? completed.Error.Message : error.Message);
                    builder.AppendLine();

                    MessageBox.Show(builder.ToString(), "Error Creating Waveform File", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // Re-enabling comes last and is reached alike after success, after a generation
                // failure and after a caught upload failure.
                this.generateWaveformButton.IsEnabled = true;
                this.closeButton.IsEnabled = true;
                this.wirelessStandardGroupBox.IsEnabled = true;
                this.packetParametersGroupBox.IsEnabled = true;
                this.macAddressGroupBox.IsEnabled = true;
                this.fileParametersGroupBox.IsEnabled = true;
            };

            // RunWorkerAsync returns at once, so this click handler ends while generation is still
            // running. The completion lambda is the only place where the run is wound up.
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Determines if the first MAC address address is user set or default.
        /// </summary>
        /// <returns>Whether the first MAC address address is user set.</returns>
        private bool MacAddress1IsUserSet()
        {
            // Returns true whenever macAddress1 differs from DefaultMacAddress1. Each WLAN
            // default-name builder receives this flag.
            return this.macAddress1 != DefaultMacAddress1;
        }

        /// <summary>
        /// Updates the waveform filename displayed in the UI.
        /// </summary>
        /// <param name="filename">Filename generated.</param>
        private void UpdateWaveformFilename(string filename)
        {
            // This method runs on the worker thread, so BeginInvoke posts the assignment to the
            // window's UI thread without blocking. Meanwhile the worker keeps using its own field
            // value.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.WaveformFilename = filename;
            }));
        }

        /// <summary>
        /// Handler for the click event of the Browse MT8870
        /// button.
        /// </summary>
        /// <param name="sender">
        /// Sender of the event.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleBrowseMt8870ButtonClick(object sender, RoutedEventArgs e)
        {
            // The FTP browser receives remoteRootFolder and a reference to this window. Setting
            // Owner ties it to this window, and ShowDialog blocks until it is closed.
            var ftpBrowserWindow = new FTPBrowserWindow(this.remoteRootFolder, this)
            {
                Owner = this
            };

            ftpBrowserWindow.ShowDialog();
        }

        /// <summary>
        /// Validates a string as a MAC address.
        /// </summary>
        /// <param name="macAddress">
        /// MAC address to validate.
        /// </param>
        /// <returns>
        /// Null if validation succeeds, or an error string
        /// suitable for display to the end user.
        /// </returns>
        private string ValidateMACAddress(string macAddress)
        {
            // The button is enabled first and disabled only on failure. After several validators
            // have run, its state therefore reflects the last one called rather than all of them.
            this.generateWaveformButton.IsEnabled = true;
            // Only the length is checked. "00112233445", with 11 characters, fails, while any
            // string of 12 or more characters passes, hexadecimal or not. A null argument would
            // throw on Length.
            if (macAddress.Length < 12)
            {
                this.generateWaveformButton.IsEnabled = false;
                return "The address must be a 12 digit hexadecimal value.";
            }

            return null;
        }

        /// <summary>
        /// Validates a string as a waveform file version.
        /// </summary>
        /// <returns>
        /// Null if validation succeeds, or an error string
        /// suitable for display to the end user.
        /// </returns>
        private string ValidateWaveformFileVersion()
        {
            // As with the MAC check, the button is re-enabled first, so this result overrides any
            // earlier validator's decision.
            this.generateWaveformButton.IsEnabled = true;
            // Only the length is checked. "01.02.03" has 8 characters and passes, while "1.2.3"
            // has 5 and fails; neither the separators nor the digits are inspected.
            if (this.WaveformFileVersion.Length < 8)
            {
                this.generateWaveformButton.IsEnabled = false;
                return "The version must be in the form XX.YY.ZZ.";
            }

            return null;
        }

        /// <summary>
        /// Handler for the click event of the Generate Waveform by
        /// parameter file button.
        /// </summary>
        /// <param name="sender">
        /// Sender of the event.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleGenerateWaveformByParameterFileButtonClick(object sender, RoutedEventArgs e)
        {
            // The parameter-file window receives this window and is shown modally with this window
            // as its Owner, so the call returns only after it is closed.
            var generateWfByParameterFileWindow = new GenerateWaveformByParameterFileWindow(this)
            {
                Owner = this
            };

            generateWfByParameterFileWindow.ShowDialog();
        }

        /// <summary>
        /// Runs as the window closes and never cancels the close. It disposes the packet generator
        /// if one exists, and activates the owner window, if any, so that focus returns to it.
        /// </summary>
        private void HandleWindowClosing(object sender, CancelEventArgs e)
        {
            // The null check lets the window close even when packetGenerator holds no instance.
            if (this.packetGenerator != null)
            {
                this.packetGenerator.Dispose();
            }

            if (this.Owner != null)
            {
                this.Owner.Activate();
            }
        }
    }
}
