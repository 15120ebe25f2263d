/*
 * Builds composite-MIMO reference files from captured WLAN OFDM measurements in two stages. First,
 * whenever the capture setup or a capture result changes, it checks that the capture is usable
 * and, if so, builds a header; SaveConstellationDataFile then fetches per-packet constellation
 * points from the instrument into a CSV file. Second, GenerateReferenceFile hands one of those CSV
 * files, together with user settings, to a MATLAB-compiled generator and writes back a header plus
 * binary data. Initialize must finish creating that generator before any generation. The class
 * listens to its own PropertyChanged event so that changing the constellation folder re-scans it
 * for valid files.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.SRWireless.ReferenceDataGen;
using MathWorks.MATLAB.NET.Arrays;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator
{
    public class ReferenceFileGenerator : IDisposable
    {
        /* Private Constants */

        #region Private Constants

        private const int MinNumberOfPacketsForConstellationDataFile = 2;
        /// <summary>
        /// Upper limit on the number of packets written to one constellation file;
        /// GetNumberOfPackets caps the usable packet count at this value.
        /// </summary>
        private const int MaxNumberOfPacketsForConstellationDataFile = 20;

        /// <summary>
        /// Field names of the MATLAB structs. headerAndSettingsFieldNames gives both the header
        /// struct and the settings struct this same list of fields.
        /// </summary>
        private const string StandardFieldName = "standard";
        private const string BandwidthFieldName = "bandwidth";
        private const string McsFieldName = "mcsNumber";
        private const string PayloadLengthFieldName = "payloadLength";
        private const string EncoderTypeFieldName = "encoderType";
        private const string GuardIntervalFieldName = "guardInterval";
        private const string PpduFormatFieldName = "ppduFormat";
        private const string NumPacketsFieldName = "numberOfPackets";

        #endregion Private Constants

        /* Private Fields */

        #region Private Fields

        private readonly string[] headerAndSettingsFieldNames =
        {
            StandardFieldName,
            BandwidthFieldName,
            McsFieldName,
            PayloadLengthFieldName,
            EncoderTypeFieldName,
            GuardIntervalFieldName,
            PpduFormatFieldName,
            NumPacketsFieldName
        };

        /// <summary>
        /// Instrument API, used to read the measurement configuration and to fetch auto-identify
        /// and constellation results.
        /// </summary>
        private Mt8870xSrw mt8870xSrw;

        private CaptureConfig captureConfig;

        private CaptureControl captureControl;

        /// <summary>
        /// Backing field for CurrentState; it stays uninitialized until the background work started
        /// by Initialize completes.
        /// </summary>
        private ReferenceFileGeneratorState currentState;

        /// <summary>
        /// Stays null until CreateRefDataGenerator succeeds on the background worker.
        /// GenerateReferenceFile uses it without a null check, so Initialize must have reached the
        /// initialized state first.
        /// </summary>
        private RefDataGenerator refDataGenerator;

        /// <summary>
        /// Null whenever the last validation failed. SaveConstellationDataToFile reads it, so
        /// saving needs a valid status.
        /// </summary>
        private ConstellationDataHeader  constellationDataHeader;

        private string constellationFilesFolder;

        /// <summary>
        /// Replaced as a whole collection by EnumerateConstellationFilesFolder rather than changed
        /// in place.
        /// </summary>
        private ObservableCollection<ConstellationDataFile>
            constellationFiles;

        private string referenceFilesFolder;

        private int bandwidthMHz;

        private int mcsNumber;

        private string encoder;

        private string ppduFormat;

        private int numberOfStreams;

        private ScrambleSeedType scrambleSeedType;

        private int scrambleSeed;

        /// <summary>
        /// Symbol counts returned by the last generation run; they are overwritten after every
        /// successful MATLAB call.
        /// </summary>
        private int totalNumberofSymbols;

        private int measuredSymbols;

        /// <summary>
        /// Created on first use in GenerateReferenceFile, reused on later calls with fresh values,
        /// and disposed in Dispose.
        /// </summary>
        private MWStructArray headerML;

        private MWStructArray settingsML;

        private float progress;

        /// <summary>
        /// Result of the last ValidateConfiguration run; it decides whether a header exists.
        /// </summary>
        private ConstellationDataStatus constellationDataStatus;

        /// <summary>
        /// The number of packets captured.
        /// <para />
        /// Note that this is also limited by the
        /// MaxNumberOfPacketsForConstellationDataFile constant.
        /// </summary>
        private int numberOfPacketsCaptured;

        /// <summary>
        /// Set by ValidateConfiguration from the instrument's auto-identify fetch. It is reset to
        /// null at the start of every validation, so a failed check leaves no stale value behind.
        /// </summary>
        private AutoIdInformationOfdm autoIdInfo;

        #endregion Private Fields

        /* Constructors */

        #region Constructors

        /// <summary>
        /// Creates the reference file generator.
        /// </summary>
        /// <param name="mt8870xSrw">The MT8870xSrw API.</param>
        /// <param name="captureConfig">The configuration of the capture.</param>
        /// <param name="captureControl">The control of the capture.</param>
        public ReferenceFileGenerator(
            Mt8870xSrw mt8870xSrw,
            CaptureConfig captureConfig,
            CaptureControl captureControl)
        {
            // The capture objects are kept for the lifetime of this object, because Dispose
            // unsubscribes from them later.
            this.mt8870xSrw = mt8870xSrw;
            this.captureConfig = captureConfig;
            this.captureControl = captureControl;

            // Subscribed before ConstellationFilesFolder is assigned below, so that assignment
            // raises a change that PropertyChangedHandler turns into the first scan of the folder.
            PropertyChanged += PropertyChangedHandler;

            this.captureConfig.CollectionChanged +=
                CaptureConfigurationCollectionChangedHandler;

            this.captureControl.CaptureComplete += CaptureCompleteHandler;

            CurrentState = ReferenceFileGeneratorState.uninitialized;
            // Stays empty until CreateRefDataGenerator reads the version from the MATLAB
            // component.
            Version = string.Empty;

            // The path ends with a backslash because file paths are later formed by plain
            // concatenation of folder and file name. Directory.EnumerateFiles throws if the folder
            // does not exist, and that exception would leave this constructor.
            ConstellationFilesFolder =
                Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonDocuments) +
                "\\Rendalor\\CombiView\\SRWApplet\\CompositeMIMO\\";

            // The default reference folder is read from the registry entry that
            // GenerateReferenceFile writes after a successful run, so the last folder used is
            // restored.
            ReferenceFilesFolder =
                SRWRegistry.GetDirectory("CompositeMimoFolder");

            ScrambleSeed = 0;
            TotalNumberofSymbols = 0;
            MeasuredSymbols = 0;
            Progress = 0f;

            // Validates the current capture once, so that ConstellationDataStatus and
            // ConstellationDataHeader are meaningful before any capture event fires.
            UpdateConstellationData();
        }

        #endregion Constructors

        /* Public Fields */

        #region Public Fields

        /// <summary>
        /// Raised when the value of one of the properties changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s, e) => {};

        #endregion Public Fields

        /* Public Properties */

        #region Public Properties

        /// <summary>
        /// The state of the reference file generator.
        /// </summary>
        public ReferenceFileGeneratorState CurrentState
        {
            get
            {
                return currentState;
            }

            private set
            {
                // Notifies only on a real change, so listeners do not react to repeated
                // assignments of the same state.
                if (value != currentState)
                {
                    currentState = value;
                    OnPropertyChanged("CurrentState");
                }
            }
        }

        /// <summary>
        /// The version of the reference file generator.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// The header information to be written to the constellation data file.
        /// </summary>
        public ConstellationDataHeader ConstellationDataHeader
        {
            get
            {
                return constellationDataHeader;
            }

            private set
            {
                // Raises a change on every assignment, including when it is set to null after a
                // failed validation.
                constellationDataHeader = value;
                OnPropertyChanged("ConstellationDataHeader");
            }
        }

        /// <summary>
        /// The folder containing the constellation data files.
        /// <seealso cref="ConstellationFiles"/>
        /// </summary>
        public string ConstellationFilesFolder
        {
            get
            {
                return constellationFilesFolder;
            }

            set
            {
                // A real change raises PropertyChanged, which PropertyChangedHandler handles by
                // re-enumerating the new folder.
                if (value != constellationFilesFolder)
                {
                    constellationFilesFolder = value;
                    OnPropertyChanged("ConstellationFilesFolder");
                }
            }
        }

        /// <summary>
        /// A list of valid constellation data files in the constellationFilesFolder.
        /// <seealso cref="ConstellationDataFile.IsValid"/>
        /// </summary>
        public ObservableCollection<ConstellationDataFile> ConstellationFiles
        {
            get
            {
                return constellationFiles;
            }

            private set
            {
                constellationFiles = value;
                OnPropertyChanged("ConstellationFiles");
            }
        }

        /// <summary>
        /// The folder containing the Matlab reference files.
        /// </summary>
        public string ReferenceFilesFolder
        {
            get
            {
                return referenceFilesFolder;
            }

            set
            {
                if (value != referenceFilesFolder)
                {
                    referenceFilesFolder = value;
                    OnPropertyChanged("ReferenceFilesFolder");
                }
            }
        }

        /// <summary>
        /// The value is in MHz, as the backing field's name shows. GenerateReferenceFile copies it
        /// into the settings struct instead of the bandwidth stored in the data file.
        /// </summary>
        public int Bandwidth
        {
            get
            {
                return bandwidthMHz;
            }

            set
            {
                if (value != bandwidthMHz)
                {
                    bandwidthMHz = value;
                    OnPropertyChanged("Bandwidth");
                }
            }
        }

        /// <summary>
        /// User-chosen MCS, passed into the settings struct in place of the value recorded in the
        /// data file.
        /// </summary>
        public int McsNumber
        {
            get
            {
                return mcsNumber;
            }

            set
            {
                if (value != mcsNumber)
                {
                    mcsNumber = value;
                    OnPropertyChanged("McsNumber");
                }
            }
        }

        /// <summary>
        /// User-chosen encoder type, written to the settings struct's encoderType field.
        /// </summary>
        public string Encoder
        {
            get
            {
                return encoder;
            }

            set
            {
                if (value != encoder)
                {
                    encoder = value;
                    OnPropertyChanged("Encoder");
                }
            }
        }

        /// <summary>
        /// User-chosen PPDU format, written to the settings struct and possibly different from the
        /// file's own format.
        /// </summary>
        public string PpduFormat
        {
            get
            {
                return ppduFormat;
            }

            set
            {
                if (value != ppduFormat)
                {
                    ppduFormat = value;
                    OnPropertyChanged("PpduFormat");
                }
            }
        }

        /// <summary>
        /// Passed to the generator as its streams argument.
        /// </summary>
        public int NumberOfStreams
        {
            get
            {
                return numberOfStreams;
            }

            set
            {
                if (value != numberOfStreams)
                {
                    numberOfStreams = value;
                    OnPropertyChanged("NumberOfStreams");
                }
            }
        }

        /// <summary>
        /// Only whether the integer value is zero matters: GenerateReferenceFile sends 0 for zero
        /// and 1 for anything else.
        /// </summary>
        public ScrambleSeedType ScrambleSeedType
        {
            get
            {
                return scrambleSeedType;
            }

            set
            {
                if (value != scrambleSeedType)
                {
                    scrambleSeedType = value;
                    OnPropertyChanged("ScrambleSeedType");
                }
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises PropertyChanged on every assignment even when
        /// the value is unchanged. GenerateReferenceFile updates it only when the generator returns
        /// a positive seed.
        /// </summary>
        public int ScrambleSeed
        {
            get
            {
                return scrambleSeed;
            }

            set
            {
                scrambleSeed = value;
                OnPropertyChanged("ScrambleSeed");
            }
        }

        public int TotalNumberofSymbols
        {
            get
            {
                return totalNumberofSymbols;
            }

            set
            {
                totalNumberofSymbols = value;
                OnPropertyChanged("TotalNumberofSymbols");
            }
        }

        public int MeasuredSymbols
        {
            get
            {
                return measuredSymbols;
            }

            set
            {
                measuredSymbols = value;
                OnPropertyChanged("MeasuredSymbols");
            }
        }

        /// <summary>
        /// Raises on every assignment, so each UpdateProgress call produces a notification.
        /// GenerateReferenceFile resets it to zero before and after a run.
        /// </summary>
        public float Progress
        {
            get
            {
                return progress;
            }

            set
            {
                progress = value;
                OnPropertyChanged("Progress");
            }
        }

        public ConstellationDataStatus ConstellationDataStatus
        {
            get
            {
                return constellationDataStatus;
            }

            private set
            {
                // Notifies only on a change, so repeated validations that give the same status
                // stay silent.
                if (value != constellationDataStatus)
                {
                    constellationDataStatus = value;
                    OnPropertyChanged("ConstellationDataStatus");
                }
            }
        }

        #endregion Public Properties

        /* Public Methods */

        #region Public Methods

        /// <summary>
        /// Starts the reference file generator.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Initialize()
        {
            // The MATLAB component is created off the calling thread; completion is reported only
            // through CurrentState.
            BackgroundWorker backgroundWorker = new BackgroundWorker();

            backgroundWorker.DoWork += (a, d) =>
            {
                CreateRefDataGenerator();
            };

            backgroundWorker.RunWorkerCompleted += (a, d) =>
            {
                // Success is judged only by whether refDataGenerator was created. A failure later
                // in CreateRefDataGenerator, such as during the version query, does not change the
                // outcome once the object exists.
                CurrentState = refDataGenerator != null ?
                    ReferenceFileGeneratorState.initialized :
                    ReferenceFileGeneratorState.failedToInitialize;
            };

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Refreshes the list of constellation data files from the
        /// <c>ConstellationFilesFolder</c>.
        /// </summary>
        public void RefreshConstellationFiles()
        {
            EnumerateConstellationFilesFolder();
        }

        /// <summary>
        /// Saves the constellation data to a file named
        /// <c>constellationFileName</c> in the
        /// <c>ConstellationFilesFolder</c>.
        /// </summary>
        public void SaveConstellationDataFile(string constellationFileName)
        {
            // The folder already ends with a backslash, so plain concatenation yields a full path.
            string constellationFilePath =
                ConstellationFilesFolder + constellationFileName;

            SaveConstellationDataToFile(constellationFilePath);

            // Rescans the folder so the newly written file appears in ConstellationFiles if it
            // passes validation.
            EnumerateConstellationFilesFolder();
        }

        /// <summary>
        /// Performs the actual generation of a reference file with the given
        /// <c>referenceFileName</c> using the provided constellation
        /// <c>dataFile</c>.
        /// </summary>
        public MatlabError GenerateReferenceFile(
            ConstellationDataFile dataFile,
            string referenceFileName)
        {
            // Rejects files that failed ConstellationDataFile validation before any MATLAB work
            // starts.
            if (!dataFile.IsValid)
            {
                throw new ArgumentException(
                    "The constellation data file is not valid.",
                    "dataFile");
            }

            // Clears the generator's cache before every run, so results from a previous file do
            // not carry over.
            refDataGenerator.RFGClearCache();

            // Scalar arguments for the MATLAB call; the using blocks release their native arrays
            // when the method returns or throws. The seed type is reduced to 0 or 1, as noted at
            // the property.
            using (
                MWNumericArray streams = NumberOfStreams,
                seedType = (int)ScrambleSeedType == 0 ? 0 : 1)
            using (MWObjectArray progressInterface = new MWObjectArray(this))
            {
                #region beginWork

                MWNumericArray data = null;
                double[] referenceData = null;

                MWArray[] returnArguments = null;

                MatlabError error = null;
                string dataHeader = string.Empty;

                Progress = 0f;

                try
                {
                    data = dataFile.GetConstellationData();

                    // A null result is turned into an IOException so that the catch block below
                    // logs it like any other failure before rethrowing.
                    if (data == null)
                    {
                        throw new IOException(
                            string.Format(
                                "Could not read the constallation data from {0}.",
                                dataFile.FileName));
                    }

                    // The structs are created once with all eight field names and reused, so each
                    // call only overwrites field values at MATLAB's one-based index 1.
                    if (headerML == null)
                    {
                        headerML = new MWStructArray(
                            1,
                            1,
                            headerAndSettingsFieldNames);
                    }

                    if (settingsML == null) 
                    {
                        settingsML = new MWStructArray(
                            1,
                            1,
                            headerAndSettingsFieldNames);
                    }

                    // The header struct describes the captured data exactly as stored in the file.
                    headerML[StandardFieldName, 1] = dataFile.Standard;
                    headerML[BandwidthFieldName, 1] = dataFile.Bandwidth;
                    headerML[McsFieldName, 1] = dataFile.McsNumber;
                    headerML[PayloadLengthFieldName, 1] = dataFile.PayloadLength;
                    headerML[EncoderTypeFieldName, 1] = dataFile.EncoderType;
                    headerML[GuardIntervalFieldName, 1] = dataFile.GuardInterval;
                    headerML[PpduFormatFieldName, 1] = dataFile.PpduFormat;
                    headerML[NumPacketsFieldName, 1] = dataFile.NumberOfPackets;

                    // The settings struct keeps the file's standard, payload length, guard
                    // interval and packet count, but takes bandwidth, MCS, encoder and PPDU format
                    // from this object's properties.
                    settingsML[StandardFieldName, 1] = dataFile.Standard;
                    settingsML[BandwidthFieldName, 1] = Bandwidth;
                    settingsML[McsFieldName, 1] = McsNumber;
                    settingsML[PayloadLengthFieldName, 1] =
                        dataFile.PayloadLength;
                    settingsML[EncoderTypeFieldName, 1] = Encoder;
                    settingsML[GuardIntervalFieldName, 1] =
                        dataFile.GuardInterval;
                    settingsML[PpduFormatFieldName, 1] = PpduFormat;
                    settingsML[NumPacketsFieldName, 1] = dataFile.NumberOfPackets;

                    // The first argument asks for six outputs. They are read below by position:
                    // error struct, scramble seed, total symbols, measured symbols, header text
                    // and reference data.
                    returnArguments =
                        refDataGenerator.CompMimoRefDataGen(
                            6,
                            headerML,
                            settingsML,
                            data,
                            streams,
                            seedType,
                            progressInterface);

                    error = new MatlabError((MWStructArray)returnArguments[0]);

                    int returnedScrambleSeed =
                        ((MWNumericArray)returnArguments[1]).ToScalarInteger();

                    int numberOfSymbols =
                        ((MWNumericArray)returnArguments[2]).ToScalarInteger();
                    
                    int measuredSymbolsLocal =
                        ((MWNumericArray)returnArguments[3]).ToScalarInteger();

                    dataHeader =
                        ((MWCharArray)returnArguments[4]).ToString();
                    
                    // Only the real part of the last output is kept, as a flat vector of doubles.
                    referenceData =
                        (double[])
                        ((MWNumericArray)returnArguments[5]).
                            ToVector(MWArrayComponent.Real);

                    // Every returned native array is released once its values have been copied
                    // into managed variables.
                    foreach (MWArray a in returnArguments)
                    {
                        a.Dispose();
                    }

                    returnArguments = null;

                    // A returned seed of zero or below leaves the current ScrambleSeed unchanged.
                    if (returnedScrambleSeed > 0)
                    {
                        ScrambleSeed = returnedScrambleSeed;
                    }

                    TotalNumberofSymbols = numberOfSymbols;
                    MeasuredSymbols = measuredSymbolsLocal;
                }

                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Reference File Generator " +
                        "encountered the following error while creating the " +
                        "reference file:",
                        ex);

                    // Rethrows with the original stack after logging; the finally block still runs
                    // first.
                    throw;
                }

                finally
                {
                    // Files and registry are written only when the MATLAB error struct exists and
                    // reports code 0. If the call threw before the struct was read, nothing is
                    // saved.
                    if (error != null && error.Code == 0)
                    {
                        SaveReferenceFile(
                            referenceFileName,
                            dataHeader,
                            referenceData);

                        string savedReferenceFilesFolder =
                            SRWRegistry.GetDirectory("CompositeMimoFolder");

                        // Stores the folder actually used in the registry, with an ordinal
                        // comparison, so the next constructor starts in it. An unchanged folder
                        // causes no write.
                        if (
                            !ReferenceFilesFolder.Equals(
                                savedReferenceFilesFolder,
                                StringComparison.Ordinal))
                        {
                            SRWRegistry.SetDirectory(
                                "CompositeMimoFolder",
                                ReferenceFilesFolder);
                        }
                    }

                    // Progress returns to zero whether the run succeeded or failed.
                    Progress = 0f;
                    referenceData = null;

                    if (data != null)
                    {
                        data.Dispose();
                        data = null;
                    }

                    // Forces a collection after the large arrays have been released.
                    GC.Collect();
                }

                #endregion beginWork

                return error;
            }
        }

        /// <summary>
        /// Updates the generation progress to <c>percentageComplete</c>.
        /// </summary>
        public void UpdateProgress(float percentageComplete)
        {
            // Each call raises a Progress notification, even if the value is unchanged.
            Progress = percentageComplete;
        }

        #endregion Public Methods

        /* Public Methods (Overloaded) */

        #region Public Methods (Overloaded)

        /// <summary>
        /// Disposes of the reference file generator.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion Public Methods (Overloaded)

        /* Protected Methods (Overloaded) */

        #region Protected Methods (Overloaded)

        /// <summary>
        /// Disposes of the reference file generator.
        /// </summary>
        /// <param name="disposing">Pass a value of <c>true</c> to
        /// release all allocated resources.
        /// Pass a value of <c>false</c> when called from a finalizer
        /// to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // All cleanup happens only when disposing is true; with false this method does
            // nothing.
            if (disposing)
            {
                // Detaching from captureConfig and captureControl stops further validations on
                // this object and drops those objects' references to it.
                PropertyChanged -= PropertyChangedHandler;

                captureConfig.CollectionChanged -=
                    CaptureConfigurationCollectionChangedHandler;

                captureControl.CaptureComplete -= CaptureCompleteHandler;

                // The generator and structs may never have been created, so each is checked for
                // null first.
                if (refDataGenerator != null)
                {
                    refDataGenerator.Dispose();
                }

                if (headerML != null) {
                    headerML.Dispose();
                }

                if (settingsML != null) {
                    settingsML.Dispose();
                }
            }
        }

        #endregion Protected Methods (Overloaded)

        /* Private Methods */

        #region Private Methods

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void CreateRefDataGenerator()
        {
            // Runs on the background worker. A failed constructor is logged and swallowed, so
            // refDataGenerator stays null and Initialize reports failedToInitialize.
            try
            {
                refDataGenerator = new RefDataGenerator();
            }

            catch (Exception ex)
            {
                SRWApplet.LogException(
                    "Failed To create the Reference File Generator",
                    ex);
            }

            if (refDataGenerator == null)
            {
                return;
            }

            // Asks for one output: a struct with release and subVersion text fields.
            MWArray[] result =
                refDataGenerator.RefDataGenVersionNumber(1);

            MWStructArray versionStructure =
                (MWStructArray)result[0];

            // Version is "V" followed directly by the release and sub-version text, with no
            // separator between them.
            Version = "V" +
                ((MWCharArray)versionStructure["release", 1]).ToString() +
                ((MWCharArray)versionStructure["subVersion", 1]).ToString();

            // The returned native arrays are released after the text has been copied.
            foreach (MWArray a in result)
            {
                a.Dispose();
            }

            result = null;
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1814:PreferJaggedArraysOverMultidimensional",
            MessageId = "dataDoubles")]
        internal void SaveConstellationDataToFile(
            string constellationFilePath)
        {
            List<WlanEvmConstellationBinary> packetsData =
                new List<WlanEvmConstellationBinary>();

            // Packets are fetched with one-based indices, from 1 up to numberOfPacketsCaptured,
            // which validation caps at 20.
            for (int packetIndex = 0;
                packetIndex < numberOfPacketsCaptured;
                packetIndex++)
            {
                WlanEvmConstellationBinary packetData =
                    mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmConstellation(
                        1,
                        packetIndex + 1);

                packetsData.Add(packetData);
            }

            // The point count and pilot index are taken from the first packet only and applied to
            // every packet.
            int numberOfPoints = packetsData[0].NumberOfPoints;
            int pilotIndex = packetsData[0].PilotIndex;

            // FileMode.Create overwrites any existing file with the same name.
            using (
                StreamWriter streamWriter =
                    new StreamWriter(
                        File.Open(
                            constellationFilePath,
                            FileMode.Create)))
            {
                // The first CSV line is the header, with the capped packet count in the last
                // column. The invariant culture keeps decimal points from turning into extra
                // commas.
                streamWriter.WriteLine(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0},{1},{2},{3},{4},{5},{6},{7}",
                        ConstellationDataHeader.Standard,
                        ConstellationDataHeader.Bandwidth,
                        ConstellationDataHeader.McsNumber,
                        ConstellationDataHeader.PayloadLength,
                        ConstellationDataHeader.EncoderType,
                        ConstellationDataHeader.GuardInterval,
                        ConstellationDataHeader.PpduFormat,
                        numberOfPacketsCaptured));

                for (int indexI = 0;
                    indexI < numberOfPoints;
                    indexI++)
                {
                    // Indices from pilotIndex upward are skipped, so each written row holds data
                    // points only.
                    if (indexI >= pilotIndex)
                    {
                        /* These data points are Pilot data points and should
                         * be omitted from the constellation data file. */
                        continue;
                    }

                    string line = string.Empty;

                    foreach (WlanEvmConstellationBinary packetData in packetsData)
                    {
                        // Builds one row by appending an I,Q pair for each packet. For three
                        // packets the text grows from "" to ",I1,Q1", then ",I1,Q1,I2,Q2", then
                        // ",I1,Q1,I2,Q2,I3,Q3".
                        line =
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "{0},{1},{2}",
                                line,
                                packetData.IData[indexI],
                                packetData.QData[indexI]);
                    }

                    // Trimming commas removes the leading comma left by the first appended pair.
                    streamWriter.WriteLine(line.Trim(new char[] { ',' }));
                }
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "2",
            Justification = "The calling methods validates this argument.")]
        private void SaveReferenceFile(
            string referenceFileName,
            string dataHeader,
            double[] referenceData)
        {
            // ReferenceFilesFolder must end with a path separator, because the path is formed by
            // concatenation.
            string referenceFilePath =
                ReferenceFilesFolder + referenceFileName;

            // The first writer creates or overwrites the file and writes the text header returned
            // by the generator.
            using (StreamWriter writer = new StreamWriter(referenceFilePath))
            {
                writer.Write(dataHeader);
            }

            // The second stream reopens the same file in append mode so the binary data follows
            // the header. FileShare.None blocks other access while it writes.
            using (
                Stream stream = new FileStream(
                    referenceFilePath,
                    FileMode.Append,
                    FileAccess.Write,
                    FileShare.None))
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                foreach (double s in referenceData)
                {
                    double value = s;
                    // Each double is cast to byte and written as exactly one byte, so the data
                    // section has one byte per returned value.
                    writer.Write((byte)value);
                }
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "The calling method validates this argument.")]
        private void OnPropertyChanged(string propertyName)
        {
            // PropertyChanged starts out holding a no-op delegate, so it can be invoked without a
            // null check.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void PropertyChangedHandler(
            object sender,
            PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only a folder change triggers work here. Because the handler also receives
                // changes made by outside callers, any new folder is scanned at once.
                case "ConstellationFilesFolder":
                    EnumerateConstellationFilesFolder();
                    break;
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "The ConstellationFilesFolder has already been validated.")]
        private void EnumerateConstellationFilesFolder()
        {
            // A new collection is filled and then assigned through the property, so listeners see
            // one ConstellationFiles change instead of many item additions.
            ObservableCollection<ConstellationDataFile> files =
                new ObservableCollection<ConstellationDataFile>();

            IEnumerable<string> constellationFiles =
                Directory.EnumerateFiles(ConstellationFilesFolder, "*.csv");

            foreach (string constellationFile in constellationFiles)
            {
                ConstellationDataFile file =
                    new ConstellationDataFile(constellationFile);

                // Only *.csv files that ConstellationDataFile reports as valid are listed.
                if (file.IsValid)
                {
                    files.Add(file);
                }
            }

            ConstellationFiles = files;
        }

        private void CaptureConfigurationCollectionChangedHandler(
            object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // Any change to the capture segments can make the constellation data valid or invalid,
            // so the check is repeated.
            UpdateConstellationData();
        }

        private void CaptureCompleteHandler(
            object sender,
            CaptureCompleteEventArgs e)
        {
            // A finished capture brings new results, so status and header are rebuilt from them.
            UpdateConstellationData();
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateConstellationData()
        {
            // The header is rebuilt only for a valid status and set to null otherwise.
            // SaveConstellationDataToFile depends on this.
            ConstellationDataStatus = ValidateConfiguration();

            if (ConstellationDataStatus ==
                ConstellationDataStatus.valid)
            {
                ConstellationDataHeader =
                    new ConstellationDataHeader(
                        autoIdInfo,
                        numberOfPacketsCaptured);
            }
            else
            {
                ConstellationDataHeader = null;
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        private ConstellationDataStatus ValidateConfiguration()
        {
            // Both are reset before any check, so every early return leaves no auto-identify info
            // and a packet count of zero.
            autoIdInfo = null;
            numberOfPacketsCaptured = 0;

            // The capture must consist of exactly one segment, and it must be an OFDM
            // auto-identify segment of either kind.
            if (captureConfig.Segments.Count != 1)
            {
                return ConstellationDataStatus.invalidNotASingleOfdmAutoIdSegment;
            }

            if (!(captureConfig.Segments[0] is WlanOfdmAutoIdentifySegment) &&
                !(captureConfig.Segments[0] is WlanOfdmAutoIdentify320MHzSegment))
            {
                return ConstellationDataStatus.invalidNotASingleOfdmAutoIdSegment;
            }

            if (!(captureConfig.Segments[0] is WlanOfdmAutoIdentify320MHzSegment) &&
                !(captureConfig.Segments[0] is WlanOfdmAutoIdentifySegment))
            {
                return ConstellationDataStatus.invalidNotASingleOfdmAutoId320MHzSegment;
            }

            CaptureInfoExtended captureInfo = null;

            try
            {
                captureInfo = captureControl.CaptureInfo;
            }

            catch
            {
                return ConstellationDataStatus.invalidMeasurementIsNotValid;
            }

            // The measurement must hold valid data for exactly one segment, and that segment must
            // contain at least one packet.
            if (captureInfo == null ||
                captureInfo.Status != CaptureStatus.validData ||
                captureInfo.NumberOfSegments != 1)
            {
                return ConstellationDataStatus.invalidMeasurementIsNotValid;
            }

            if (captureInfo.SegmentInfo[0].NumberOfPackets == 0)
            {
                return ConstellationDataStatus.invalidMeasurementIsNotValid;
            }

            try
            {
                // Any failure in the fetch, including a result of the wrong type for the cast, is
                // caught below and reported as an invalid measurement.
                autoIdInfo = (AutoIdInformationOfdm)

                             /* MT8870A, ACTiS:
                              * Returns the Auto-Identify results of a measurement while using the new Information format.
                              * More specifically, this command returns Auto-Identify result such as the number of packets
                              * measured from the start time and the Standard, Format, Modulation Mode, PER Measurement-Configured Band,
                              * PPDU Type, Tx Antennas, Spatial Streams, Channel, Bandwidth, and TXOP. */
                             mt8870xSrw.Fetch.SRWireless.Packet.Information(1, 1, 0);
            }

            catch
            {
                return ConstellationDataStatus.invalidMeasurementIsNotValid;
            }

            // Only 802.11n, ac, ax and be captures are accepted.
            if (autoIdInfo.AutoIdStandard != WirelessStandard.WLan_N &&
                autoIdInfo.AutoIdStandard != WirelessStandard.WLan_AC &&
                autoIdInfo.AutoIdStandard != WirelessStandard.WLan_AX &&
                autoIdInfo.AutoIdStandard != WirelessStandard.WLan_BE)
            {
                return ConstellationDataStatus.invalidStandardMustBe80211nOr80211acOr80211ax;
            }

            // The spatial stream count is compared as text; anything other than "1" is rejected
            // with a status specific to the standard.
            if (autoIdInfo.NumberSpatialStreams != "1")
            {
                if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_N)
                {
                    return ConstellationDataStatus.invalidMcsNumberTooLargeFor80211n;
                }
            
                if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_AC)
                {
                    return ConstellationDataStatus.invalidNumberOfSpatialStreamsFor80211ac;
                }
              
                if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_AX)
                {
                    return ConstellationDataStatus.invalidNumberOfSpatialStreamsFor80211ax;
                }

                return ConstellationDataStatus.invalidNumberOfSpatialStreamsFor80211be;   
            }

            // 160 MHz PPDU types are rejected for ac and ax.
            if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_AC && autoIdInfo.PpduType == "VHT160")
            {
                return ConstellationDataStatus.invalid160MHzBandwidthNotAllowedFor80211ac;
            }

            if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_AX && autoIdInfo.PpduType == "HE160")
            {
                return ConstellationDataStatus.invalid160MHzBandwidthNotAllowedFor80211ax;
            }

            if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_BE && autoIdInfo.PpduType == "HE160")
            {
                return ConstellationDataStatus.invalid160MHzBandwidthNotAllowedFor80211be;
            }

            // Counted only after the standard checks pass. Fewer than two usable packets makes the
            // data invalid.
            numberOfPacketsCaptured = GetNumberOfPackets();

            if (numberOfPacketsCaptured < MinNumberOfPacketsForConstellationDataFile)
            {
                return ConstellationDataStatus.invalidTooFewPackets;
            }

            if (!IsFrequencyOrModulationMeasurementOn())
            {
                return ConstellationDataStatus.invalidNoFrequencyModulationMeasurement;
            }

            // The EVM channel estimation must use the long training sequence.
            if (mt8870xSrw.Config.SRWireless.WlanOfdmEvm.ChannelEstimationMode !=
                WlanOfdmEvmChannelEstimationMode.LtSequence)
            {
                return ConstellationDataStatus.invalidNotLongTrainingSequence;
            }

            return ConstellationDataStatus.valid;
        }

        /// <summary>
        /// Usable packets are the smallest of the configured count, the captured count and the
        /// limit of 20. For example, 50 configured and 30 captured give min(min(50, 30), 20) = 20,
        /// while 1 configured gives 1, which then fails the two-packet minimum.
        /// </summary>
        private int GetNumberOfPackets()
        {
            int numberOfPacketsSetToCapture =
                mt8870xSrw.Config.SRWireless.NumberOfPackets;

            CaptureInfoExtended captureInfo =
                captureControl.CaptureInfo;

            int actualNumberOfPacketsCaptured = 0;

            // An empty segment list counts as zero captured packets instead of throwing.
            if (captureInfo.SegmentInfo.Count > 0)
            {
                actualNumberOfPacketsCaptured =
                    captureInfo.SegmentInfo[0].NumberOfPackets;
            }

            return Math.Min(
                Math.Min(
                    numberOfPacketsSetToCapture,
                    actualNumberOfPacketsCaptured),
                MaxNumberOfPacketsForConstellationDataFile);
        }

        /// <summary>
        /// Returns true if any one of EVM, EVM constellation, frequency error versus time or phase
        /// error versus symbol is selected, and false if none is.
        /// </summary>
        private bool IsFrequencyOrModulationMeasurementOn()
        {
            if (mt8870xSrw.Config.SRWireless.Select.Wlan.Evm)
            {
                return true;
            }

            if (mt8870xSrw.Config.SRWireless.Select.Wlan.EvmConstellation)
            {
                return true;
            }

            if (mt8870xSrw.Config.SRWireless.Select.Wlan.FrequencyErrorVsTime)
            {
                return true;
            }

            if (mt8870xSrw.Config.SRWireless.Select.Wlan.PhaseErrorVsSymbol)
            {
                return true;
            }

            return false;
        }

        #endregion Private Methods
    }
}
