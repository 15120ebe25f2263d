/*
 * Builds the composite MIMO analysis view for a WlanCompositeMimoSegment and handles the segment's
 * request to browse for a .mimo reference file. The constructor adds output power, OFDM modulation
 * accuracy and frequency measurement groups, each measurement fetched from the segment by name.
 * The request runs BrowseReferenceFile, which opens a dialog, remembers the folder in the registry
 * and calls IsValidReferenceFile. IsValidReferenceFile reads the file's version prefix, queries
 * the instrument's SRW application version and checks it against a minimum-version table. It
 * leaves both versions in fields that the error message then reads, so validation must run before
 * the message is built.
 */
using System;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using System.IO;
using System.Text.RegularExpressions;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(WlanCompositeMimoSegment))]
    public class WlanCompositeMimoAnalysis : BaseSegmentAnalysis
    {
        /// <summary>
        /// Outcome of checking a chosen .mimo file; only Valid updates the segment's reference file
        /// name.
        /// </summary>
        private enum ReferenceFileStatus
        {
            Valid,
            /// <summary>
            /// Returned for a read shorter than 10 characters, for no comma in those characters, or
            /// for a prefix that is not digits, dot, digits.
            /// </summary>
            NotAValidReferenceFile,
            /// <summary>
            /// Returned when the file's version is not a key in versionTable, or when that version
            /// needs a newer SRW application than the instrument reports.
            /// </summary>
            SrwApplicationDoesNotSupportFileFormat
        };

        /// <summary>
        /// This is the same segment passed to the base class; it is kept for the event unsubscribe
        /// and for storing the accepted reference file name.
        /// </summary>
        private WlanCompositeMimoSegment wlanCompositeMimoSegment;
        /// <summary>
        /// Both are set during validation and then read to build the unsupported-version message.
        /// </summary>
        private Version srwApplicationVersion;
        /// <summary>
        /// Holds the text before the first comma, for example "1.4", and is also the key looked up
        /// in versionTable.
        /// </summary>
        private string referenceFileVersionNumber;
        /// <summary>
        /// Starts as a no-op delegate, so the field holds a delegate even before any handler is
        /// added.
        /// </summary>
        private EventHandler browseReferenceFileEvent = (sender, eventArgs) => { };

        /// <summary>
        /// Maps a reference file format to the minimum SRW application version that reads it. The
        /// all-zero entries let any application version accept formats 1.0 to 1.2.
        /// "01.060.0087.000" parses as 1.60.87.0. A format missing from the table, such as "2.0",
        /// is reported as unsupported.
        /// </summary>
        private static Dictionary<string, Version> versionTable = new Dictionary<string, Version> 
        { 
            { "1.0", new Version("0.0.0.0") }, 
            { "1.1", new Version("0.0.0.0") },
            { "1.2", new Version("0.0.0.0") },
	        { "1.3", new Version("01.060.0087.000") },
	        { "1.4", new Version("01.070.0062.000") }
        };

        /// <summary>
        /// Makes Dispose run only once: a second call skips both the unsubscribe and the base
        /// Dispose.
        /// </summary>
        private bool disposed;

        public WlanCompositeMimoAnalysis(WlanCompositeMimoSegment wlanCompositeMimoSegment)
            : base("WLAN MIMO Composite",wlanCompositeMimoSegment)
        {
            this.wlanCompositeMimoSegment = wlanCompositeMimoSegment;
            // Subscribed here and removed in Dispose so the segment does not keep this view alive.
            this.wlanCompositeMimoSegment.refFileInformation.BrowseReferenceFileEvent += BrowseReferenceFile;
			// The third argument is passed as null, while the other four measurements are fetched
			// by name.
			Add(
                new WlanOutputPowerMeasGroup(wlanCompositeMimoSegment.Measurement("WlanTransmitPowerMeasurement") as WlanTransmitPowerMeasurement,
                                        	 wlanCompositeMimoSegment.Measurement("WlanStreamPowerMeasurement") as WlanStreamPowerMeasurement,
										     null,
                                             wlanCompositeMimoSegment.Measurement("WlanPowerProfileGraphicalMeasurement") as WlanPowerProfileGraphicalMeasurement,
                                             wlanCompositeMimoSegment.Measurement("WlanCcdfMeasurement") as WlanCcdfMeasurement)
			);			
			// Kept in a local variable so that its flag can be set before the group is added.
			WlanOfdmModAccuracyMeasGroup _WlanOfdmModAccuracyMeasGroup = new WlanOfdmModAccuracyMeasGroup(
				wlanCompositeMimoSegment.Measurement("WlanOfdmAutoIdEvmMeasurement") as WlanOfdmAutoIdEvmMeasurement,
				wlanCompositeMimoSegment.Measurement("WlanOfdmAutoIdAdvancedEvmMeasurement") as WlanOfdmAutoIdAdvancedEvmMeasurement,
                wlanCompositeMimoSegment.Measurement("WlanOfdmEvmConstellationMeasurement") as WlanOfdmEvmConstellationMeasurement,
                wlanCompositeMimoSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement") as WlanOfdmFrequencyErrorVsTimeMeasurement,
                wlanCompositeMimoSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement") as WlanOfdmPhaseErrorVsSymbolMeasurement
            );
            // Frequency correction settings are hidden for the composite MIMO view.
            _WlanOfdmModAccuracyMeasGroup.FrequencyCorrectionSettings_IsHidden_ = true;
            Add(_WlanOfdmModAccuracyMeasGroup);
            // The spectrum measurements of this segment are shown through the 802.11ac frequency
            // group.
            Add(
				new Wlan80211acFrequencyMeasGroup(wlanCompositeMimoSegment.Measurement("WlanSpectrumNumericMeasurement") as WlanSpectrumNumericMeasurement, 
												  wlanCompositeMimoSegment.Measurement("WlanSpectrumGraphicalMeasurement") as WlanSpectrumGraphicalMeasurement)
			);
        }

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get
            {
                return CaptureSegment.PortNumber;
            }
            set
            {
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        #region BorderLess
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
        {
            // Returns the base class's OFDM channel settings for this view.
            get { return ChannelOFDMSettings; }
        }
        
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }
        #endregion

        #region Settings for MeasurementCollectionConfigure Editor
        public WlanCompositeMimoSegment Settings_BorderLess_
        {
            get { return wlanCompositeMimoSegment; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The disposing argument is not checked here; the unsubscribe runs on the first call
            // whatever its value.
            if (!disposed) 
            {
                wlanCompositeMimoSegment.refFileInformation.BrowseReferenceFileEvent -= BrowseReferenceFile;
                base.Dispose(disposing);
                disposed = true;
            }
        }
        
        /// <summary>
        /// Opens a file dialog in the remembered folder, stores the new folder, and accepts the
        /// file only if it passes validation; otherwise it shows why and keeps the old file.
        /// </summary>
        private void BrowseReferenceFile(object sender, EventArgs e)
        {
            // An empty or null result is handled below by leaving the dialog's default folder.
            string initialFolder = SRWRegistry.GetDirectory("CompositeMimoFolder");

            OpenFileDialog browseDialog = new OpenFileDialog();
            browseDialog.DefaultExt = ".mimo";
            browseDialog.Filter = "MIMO Files (.mimo)|*.mimo";

            if (!string.IsNullOrEmpty(initialFolder))
            {
                browseDialog.InitialDirectory = initialFolder;
            }

            if (browseDialog.ShowDialog() == true)
            {
                // Trailing backslash added so the stored path matches the format compared against
                // the registry value.
                var dir = string.Format(@"{0}\", Path.GetDirectoryName(browseDialog.FileName));
                // This is an exact string comparison, so the registry is written only when the
                // folder text differs, for example "C:\Refs\" against a stored "C:\Other\".
                if (!dir.Equals(initialFolder))
                {
                    SRWRegistry.SetDirectory("CompositeMimoFolder", dir);
                }

                // The folder is already saved at this point, so it is remembered even when the
                // file is then rejected.
                var validFile = IsValidReferenceFile(browseDialog.FileName);
                if (validFile != ReferenceFileStatus.Valid)
                {
                    string title = string.Empty;
                    string message = string.Empty;

                    // Only two non-valid statuses exist, so one of these cases always sets the
                    // title and message.
                    switch (validFile)
                    {
                        case ReferenceFileStatus.NotAValidReferenceFile:
                            title = "Invalid Composite MIMO Reference File";
                            message = string.Format("{0} is not a valid composite MIMO reference file.", Path.GetFileName(browseDialog.FileName));
                            break;
                        case ReferenceFileStatus.SrwApplicationDoesNotSupportFileFormat:
                            title = "Unsupported Composite MIMO Reference File";
                            // srwApplicationVersion is always set on this path, since this status
                            // is only returned after it is assigned.
                            message = string.Format("Version {0} of the SRW Application does not support version {1} composite MIMO reference files.", srwApplicationVersion.ToString(), referenceFileVersionNumber);
                            break;
                    }
                    MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    // Runs only for a Valid result, so a rejected file leaves the previous
                    // reference file name in place.
                    wlanCompositeMimoSegment.refFileInformation.ReferenceFileName = browseDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Lock-free add/remove: retries Combine/Remove until CompareExchange confirms no other
        /// thread swapped the delegate in between.
        /// </summary>
        public event EventHandler BrowseReferenceFileEvent
        {
            add
            {
                EventHandler initialHandler = browseReferenceFileEvent;
                EventHandler newHandler;
                EventHandler newValue;
                do
                {
                    // If another thread changed the field after it was read, CompareExchange
                    // returns that newer delegate, which differs from newHandler. The loop then
                    // combines again from the newer value.
                    newHandler = initialHandler;
                    newValue = (EventHandler)Delegate.Combine(newHandler, value);
                    initialHandler = System.Threading.Interlocked.CompareExchange(ref browseReferenceFileEvent, newValue, newHandler);
                }
                while (ReferenceEquals(initialHandler, newHandler) == false);
            }
            remove
            {
                EventHandler initialHandler = browseReferenceFileEvent;
                EventHandler newHandler;
                EventHandler newValue;

                do
                {
                    newHandler = initialHandler;
                    // If value is not in the list, Remove returns the list unchanged, so the
                    // exchange succeeds and nothing is removed.
                    newValue = (EventHandler)Delegate.Remove(newHandler, value);
                    initialHandler = System.Threading.Interlocked.CompareExchange(ref browseReferenceFileEvent, newValue, newHandler);
                }
                while (ReferenceEquals(initialHandler, newHandler) == false);
            }
        }

        /// <summary>
        /// The file must start with "major.minor," within its first 10 characters, e.g. "1.4,..."
        /// gives version "1.4". Files shorter than 10 characters, with no comma, or with a
        /// non-numeric prefix are invalid. A missing file throws from File.OpenRead, which is not
        /// caught.
        /// </summary>
        private ReferenceFileStatus IsValidReferenceFile(string filename)
        {
            // BinaryReader decodes characters with its default UTF-8 encoding, so these 10 slots
            // hold characters, not raw bytes.
            char[] binaryData = new char[10];
            bool readSuccessful = true;

            using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(filename)))
            {
                try
                {
                    // A single Read call is made, and any result below 10 characters counts as
                    // invalid.
                    int n = binaryReader.Read(binaryData, 0, 10);
                    if (n < 10)
                    {
                        readSuccessful = false;
                    }
                }
                catch (EndOfStreamException)
                {
                    readSuccessful = false;
                }
            }

            if (!readSuccessful) return ReferenceFileStatus.NotAValidReferenceFile;

            bool delimiterFound = false;
            int delimiterIndex = 0;

            // The first comma wins; a comma at index 0 yields an empty version that the regex
            // rejects.
            for (int i = 0; i < 10; i++)
            {
                if (binaryData[i] == ',')
                {
                    delimiterFound = true;
                    delimiterIndex = i;
                    break;
                }
            }

            if (!delimiterFound) return ReferenceFileStatus.NotAValidReferenceFile;

            referenceFileVersionNumber = string.Empty;

            try
            {
                // For a prefix such as "1.4,", delimiterIndex is 3 and this gives "1.4".
                referenceFileVersionNumber = new string(binaryData, 0, delimiterIndex);
            }
            catch
            {
                return ReferenceFileStatus.NotAValidReferenceFile;
            }
            
            // "1.4" passes; "v1.4", "1.4.1" and "14" fail.
            if (!Regex.IsMatch(referenceFileVersionNumber, @"^\d+\.\d+$")) return ReferenceFileStatus.NotAValidReferenceFile;

            // The firmware reports a dotted version such as "01.070.0062.000". If it does not
            // split into exactly 4 parts, the file is accepted without a version check.
            string[] tokens = (CaptureSegment.Mt8870xSrw as Mt8870x.Driver.Mt8870x).Diagnostics.Query("STAT:SRW:VERS?").Split('.');
            if (tokens.Length != 4) return ReferenceFileStatus.Valid;
            int[] version = new int[4];
            int index = 0;
            foreach (string token in tokens)
            {
                // Each part is reduced to its first run of digits; a part with none stays 0.
                var reg = new Regex(@"\d+");
                var match = reg.Match(token);
                if (match.Success)
                {
                    // A token such as "0087" becomes 87.
                    version[index] = int.Parse(match.Value);
                }
                // The index advances for every token, so each position stays aligned even when a
                // part has no digits.
                index++;
            }
            // For example, "01.070.0062.000" becomes Version 1.70.62.0.
            srwApplicationVersion = new Version(version[0], version[1], version[2], version[3]);
            Version fileVersion = null;
            try
            {
                // This lookup runs only after the regex check, so a prefix such as "1.5" reaches
                // it and falls to the catch.
                fileVersion = versionTable[referenceFileVersionNumber];
            }
            catch (KeyNotFoundException)
            {
                return ReferenceFileStatus.SrwApplicationDoesNotSupportFileFormat;
            }
            if (srwApplicationVersion.CompareTo(fileVersion) < 0) return ReferenceFileStatus.SrwApplicationDoesNotSupportFileFormat;

            return ReferenceFileStatus.Valid;
        }
    }
}
