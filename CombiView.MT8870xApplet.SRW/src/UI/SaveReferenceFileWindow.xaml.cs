/*
 * Builds a composite MIMO reference file from constellation data in a WPF dialog. The data comes
 * either from a CSV file the user opens or from the instrument, which the viewer first writes out
 * as a CSV. The CSV's header line is parsed into two MATLAB structs and its numeric rows into a
 * single-precision matrix. These, with the stream count and scramble-seed mode, go to the MATLAB
 * reference data generator on a background worker. On success the returned text header and data
 * bytes are written to a .mimo file and the output folder is stored in the registry. All MATLAB
 * arrays and the generator are released when the window closes.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.SRWireless.ReferenceDataGen;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for SaveReferenceFileWindow.xaml
    /// </summary>
    public partial class SaveReferenceFileWindow : Window, INotifyPropertyChanged, IDisposable
    {
        //Constants
        private const string ReferenceFileExtension = ".mimo";

        /// <summary>
        /// These names serve twice: as named groups in the header regular expressions and as field
        /// names of the MATLAB structs built from a matched header line.
        /// </summary>
        private const string StandardFieldName = "standard";
        private const string BandwidthFieldName = "bandwidth";
        private const string McsFieldName = "mcsNumber";
        private const string PayloadLengthFieldName = "payloadLength";
        private const string EncoderTypeFieldName = "encoderType";
        private const string GuardIntervalFieldName = "guardInterval";
        private const string PpduFormatFieldName = "ppduFormat";
        private const string NumPacketsFieldName = "numberOfPackets";

        /// <summary>
        /// Static, yet a new logger is assigned each time a window is constructed, so every open
        /// window logs through the most recently created one.
        /// </summary>
        private static IBaseLogger refFileGenLogger;

        /// <summary>
        /// Filled in on a worker thread by CreateRefDataGenerator. It stays null when construction
        /// fails, and in that case the window closes itself.
        /// </summary>
        private RefDataGenerator refDataGenerator;

        private string refDataGeneratorVersion;

        // Constellation file
        string constellationFileName = string.Empty;
        /// <summary>
        /// Directory part of the constellation file. It may or may not end with a backslash;
        /// ConstructConstellationFileLocation adds one when missing.
        /// </summary>
        string constellationFilePath = string.Empty;
        /// <summary>
        /// Full constellation file path, recomputed each time the path or name property is set.
        /// </summary>
        string constellationFileLocation;
        string referenceFilePath;
        string referenceFileName;

        /// <summary>
        /// Last folder used for reference files. It is read at construction and rewritten after a
        /// successful save to a different folder.
        /// </summary>
        readonly string registryFileLocation = SRWRegistry.GetDirectory("CompositeMimoFolder");

        /// <summary>
        /// Fallback folder under the shared documents folder, used when the registry holds no
        /// folder.
        /// </summary>
        readonly string defaultFileLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\" + @"Rendalor\CombiView\SRWApplet\CompositeMIMO";

        /// <summary>
        /// Stream count from the combo box (2, 3 or 4). It feeds the default file name and the
        /// generator call.
        /// </summary>
        private int numberOfStreams;

        /// <summary>
        /// Scramble-seed mode, parsed from the Tag of whichever seed radio button was checked last.
        /// </summary>
        private int scrambleSeedFlag;

        /// <summary>
        /// True when constellation data is read from a user file, false when it comes from the
        /// instrument through the viewer.
        /// </summary>
        private bool constellationDataFileSelected = true;

        float progress;

        /// <summary>
        /// Stays null until a generation run returns a positive seed.
        /// </summary>
        int? scrambleSeed;

        int? totalNumberofSymbols;

        int? measuredSymbols;

        /// <summary>
        /// Text written at the start of the .mimo file, ahead of the binary data.
        /// </summary>
        string referenceDataHeader;

        /// <summary>
        /// Generator output. Each value is written to the file as one byte.
        /// </summary>
        double[] referenceData;

        /// <summary>
        /// Built together with settingsML from the same header line, holding identical field
        /// values.
        /// </summary>
        MWStructArray headerML;

        MWStructArray settingsML;

        /// <summary>
        /// Mirrors the save-constellation check box and decides whether the location label and
        /// browse button are enabled.
        /// </summary>
        private bool createConstellationDataSelected;

        /// <summary>
        /// Holds what was last chosen in a dialog: a directory after Open, a full file name after
        /// Save. It is restored as the constellation path when the File source is selected.
        /// </summary>
        private string updatedConstellationDataFileLocation;

        private SRWViewer viewer;

        /// <summary>
        /// Becomes true once a reference name has been generated from a parsed header. While it is
        /// true, changing the stream count regenerates the name.
        /// </summary>
        private bool referenceFileNameUpdated;

        /// <summary>
        /// Set on the worker thread and read by the completion code posted to the UI thread.
        /// </summary>
        private MatlabError error;

        /// <summary>
        /// Matrix of constellation values with one row per matched CSV row and two columns per
        /// packet.
        /// </summary>
        private MWNumericArray constellationDataMatrix;

        /// <summary>
        /// Constructor for the SaveReferenceFileWindow class
        /// </summary>
        /// <param name="viewer">SRWViewer object</param>
        public SaveReferenceFileWindow(SRWViewer viewer)
        {
            InitializeComponent();
            this.viewer = viewer;

            refFileGenLogger = new ApplicationEventLogger("CVViewers", "CombiView", false);

            // Binding to the window itself lets the XAML bind directly to these properties.
            this.DataContext = this;

            Progress = 0.0f;
            numberOfStreams = 2;
            saveConstellationDataCheckBox.IsChecked = true;
            fileSourceRadioButton.IsChecked = true;

            fixedScrableSeedRadioButton.IsChecked = true;

            // The registry folder wins when set, otherwise the default folder is used. The folder
            // is created up front so the dialogs open on a directory that exists.
            string saveLocation = registryFileLocation;

            if (string.IsNullOrEmpty(saveLocation))
            {
                saveLocation = defaultFileLocation;
            }

            if (!Directory.Exists(saveLocation))
            {
                Directory.CreateDirectory(saveLocation);
            }
            updatedConstellationDataFileLocation = saveLocation;

            ConstellationFilePath = updatedConstellationDataFileLocation;
            ReferenceFilePath = saveLocation;

            

            // Selecting index 0 here sets the stream count to 2 through the selection handler,
            // matching the value assigned above.
            numberOfStreamsComboBox.ItemsSource = new int[] { 2, 3, 4 };
            numberOfStreamsComboBox.SelectedIndex = 0;

            // Result fields start empty and are filled only after a generation run.
            ScrambleSeed = null;

            TotalNumberofSymbols = null;

            MeasuredSymbols = null;
           

            // Runs asynchronously: the wait cursor is shown until the generator exists and its
            // version has been read.
            CreateRefDataGenerator();

            // ClosedHandler releases the MATLAB arrays and the generator once the window has
            // closed.
            this.Closed += ClosedHandler;
        }

        #region Properties
        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets/sets the reference data generator version
        /// </summary>
        public string RefDataGeneratorVersion
        {
            get
            {
                return refDataGeneratorVersion;
            }

            set
            {
                refDataGeneratorVersion = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RefDataGeneratorVersion"));
            }
        }

        /// <summary>
        /// Gets/sets the constellation data file name
        /// </summary>
        public string ConstellationFileName
        {
            get
            {
                return constellationFileName;
            }

            set
            {
                // Setting the name recomputes the full location. Only the location raises a change
                // notification; the name itself does not.
                constellationFileName = value;
                ConstellationFileLocation = ConstructConstellationFileLocation();
            }
        }

        /// <summary>
        /// Gets/sets the constellation data file path
        /// </summary>
        public string ConstellationFilePath
        {
            get
            {
                return constellationFilePath;
            }

            set
            {
                // Same as the name setter: the full location is rebuilt from the new directory and
                // the current name.
                constellationFilePath = value;
                ConstellationFileLocation = ConstructConstellationFileLocation();
            }
        }

        /// <summary>
        /// Gets/sets the constellation data file location
        /// </summary>
        public string ConstellationFileLocation
        {
            get
            {
                return constellationFileLocation;
            }

            set
            {
                constellationFileLocation = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ConstellationFileLocation"));
            }
        }

        /// <summary>
        /// Creates the Constellation Data File location
        /// </summary>
        /// <returns>String containg the data file location</returns>
        private string ConstructConstellationFileLocation()
        {
            // Joins directory and name with exactly one backslash. "C:\Data" plus "a.csv" gives
            // "C:\Data\a.csv"; an empty directory yields just the name.
            string constellationBasePath = ConstellationFilePath;

            if (!string.IsNullOrEmpty(constellationBasePath) && !constellationBasePath.EndsWith("\\"))
            {
                constellationBasePath += "\\";
            }

            constellationBasePath += ConstellationFileName;

            return constellationBasePath;
        }

        /// <summary>
        /// Gets/sets the reference file path
        /// </summary>
        public string ReferenceFilePath
        {
            get
            {
                return referenceFilePath;
            }

            set
            {
                referenceFilePath = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReferenceFilePath"));
            }
        }

        /// <summary>
        /// Gets/sets the reference file name
        /// </summary>
        public string ReferenceFileName
        {
            get
            {
                return referenceFileName;
            }

            set
            {
                referenceFileName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReferenceFileName"));
            }
        }

        public int? ScrambleSeed
        {
            get
            {
                return scrambleSeed;
            }

            set
            {
                scrambleSeed = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ScrambleSeed"));
            }
        }

        public int? TotalNumberofSymbols
        {
            get
            {
                return totalNumberofSymbols;
            }

            set
            {
                totalNumberofSymbols = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TotalNumberofSymbols"));
            }
        }

        public int? MeasuredSymbols
        {
            get
            {
                return measuredSymbols;
            }

            set
            {
                measuredSymbols = value;
                OnPropertyChanged(new PropertyChangedEventArgs("MeasuredSymbols"));
            }
        }

        public string DataHeader
        {
            get
            {
                return referenceDataHeader;
            }

            set
            {
                referenceDataHeader = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DataHeader"));
            }
        }

        public float Progress
        {
            get
            {
                return progress;
            }

            set
            {
                progress = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Progress"));
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Handler for when the class or one of it's derived classes is about the raise the PropertyChanged event.
        /// </summary>
        /// <param name="e">PropertyChangedEventArgs for the event being raised</param>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the event is not done, so the null check and the call read the field
            // separately.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Handler for when the calling App is about to update the progress bar.
        /// </summary>
        /// <param name="percentageComplete">The progress percentage.</param>
        public void UpdateProgress(float percentageComplete)
        {
            // BeginInvoke posts the update to the UI thread without waiting, so this can be called
            // from a non-UI thread such as the generation worker.
            this.Dispatcher.BeginInvoke(new Action(() => { Progress = percentageComplete; }));

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the same objects as ClosedHandler. ClosedHandler nulls the fields after
        /// disposing, so a later Dispose finds nothing left to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (refDataGenerator != null)
                {
                    refDataGenerator.Dispose();
                }
                if (headerML != null)
                {
                    headerML.Dispose();
                }
                if (settingsML != null)
                {
                    settingsML.Dispose();
                }
                if(constellationDataMatrix != null)
                {
                    constellationDataMatrix.Dispose();
                }

                // Unsubscribing means ClosedHandler will not run for this window after Dispose.
                this.Closed -= ClosedHandler;
            }
        }

        /// <summary>
        /// Handler for when the form is closing
        /// Sets the application owner to active, such that the main window can retake focus
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void ReferenceFileGeneratorWindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Owner is null when the window was shown without one, so activation is skipped.
            if (Owner != null)
            {
                Owner.Activate();
            }
        }

        /// <summary>
        /// Handler for when the window has closed
        /// Releases the MATLAB arrays and the reference data generator
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void ClosedHandler(object sender, EventArgs e)
        {
            // Each field is nulled after disposal so that Dispose, if called later, does not
            // release it a second time.
            if (constellationDataMatrix != null)
            {
                constellationDataMatrix.Dispose();
                constellationDataMatrix = null;
            }

            if (headerML != null)
            {
                headerML.Dispose();
                headerML = null;
            }

            if (settingsML != null)
            {
                settingsML.Dispose();
                settingsML = null;
            }

            if (refDataGenerator != null)
            {
                refDataGenerator.Dispose();
                refDataGenerator = null;
            }

            referenceData = null;
            // Forces a collection so the large native-backed arrays just dropped are reclaimed
            // promptly.
            GC.Collect();
        }

        /// <summary>
        /// Event handler for the Close button
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void CloseButtonClickHandler(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Event handler for when the File radio button is toggled
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void FileSourceRadioButtonCheckedHandler(object sender, RoutedEventArgs e)
        {
            // The flag must be set before ConstellationDataSourceSelection, which reads it. That
            // call then clears the file name. The final check sees a location ending in a
            // separator (or empty), whose file name is not ".csv", so the create button ends
            // disabled until a file is opened.
            constellationDataFileSelected = true;
            ConstellationDataSourceSelection();
            CheckConstellationDataFileName();
        }

        /// <summary>
        /// Event handler for when the Instrument data radio button is toggled
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void InstrumentSourceRadioButtonCheckedHandler(object sender, RoutedEventArgs e)
        {
            // Instrument data is used only when the viewer reports it can save constellation data.
            // Otherwise the selection reverts to the File source, which runs that button's
            // handler.
            if (viewer.CanSaveConstellationDataFile())
            {
                constellationDataFileSelected = false;

                if (string.IsNullOrEmpty(ReferenceFileName))
                {
                    // A default name is supplied so a reference file can be created without typing
                    // one.
                    ReferenceFileName = "ReferenceFile.mimo";

                    createReferenceFileButton.IsEnabled = true;
                }

                ConstellationDataSourceSelection();
            }
            else
            {
                instrumentSourceRadioButton.IsChecked = false;
                fileSourceRadioButton.IsChecked = true;
            }
            // Cleared so that a stream-count change does not overwrite a name while instrument
            // data is the source.
            referenceFileNameUpdated = false;
        }

        /// <summary>
        /// Sets the controls depending on Instrument/File radio button
        /// </summary>
        private void ConstellationDataSourceSelection()
        {
            // File source: the browse button acts as Open and the save check box is disabled,
            // because there is no instrument data to keep.
            if (constellationDataFileSelected)
            {
                constellationDataInputLocationLabel.IsEnabled = true;
                constellationDataInputBrowseButton.IsEnabled = true;
                saveConstellationDataCheckBox.IsEnabled = false;

                constellationDataInputBrowseButton.Content = "Open...";

                ConstellationFilePath = updatedConstellationDataFileLocation;
                ConstellationFileName = string.Empty;
                constellationDataInputLocationTextBox.IsEnabled = true;
            }
            else
            {
                saveConstellationDataCheckBox.IsEnabled = true;
                CreateConstellationDataSelection();
                constellationDataInputBrowseButton.Content = "Save...";
                // Instrument source: the browse button acts as Save and the location is rebuilt
                // from the current path and name.
                ConstellationFileLocation = ConstructConstellationFileLocation();

                if (saveConstellationDataCheckBox.IsChecked.GetValueOrDefault())
                {
                    constellationDataInputLocationTextBox.IsEnabled = true;
                    ConstellationFileName = "ConstellationDataFile.csv";
                    // The check enables the create button for the ".csv" default name. The test
                    // below then disables it again while no reference name exists, so this order
                    // decides the final state.
                    CheckConstellationDataFileName();

                    if (string.IsNullOrEmpty(ReferenceFileName))
                    {
                        createReferenceFileButton.IsEnabled = false;
                    }
                }
                else
                {
                    constellationDataInputLocationTextBox.IsEnabled = false;
                }
            }
        }

        private string CreateDefaultMimoName()
        {
            string refFileName;
            string mcsNum = "0";
            // For standard "N" the MCS number is offset by 8 per extra stream. For example, MCS 3
            // with 2 streams becomes 11, and with 4 streams becomes 27. Other standards keep the
            // header's MCS.
            if (headerML[StandardFieldName, 1].Equals("N"))
            {
                int mcs = Convert.ToInt32(headerML[McsFieldName, 1].ToString());
                int newMcs = mcs + 8 * (numberOfStreams - 1);
                mcsNum = newMcs.ToString();
            }
            else
            {
                mcsNum = headerML[McsFieldName, 1].ToString();
            }

            // Example: standard N, bandwidth 20, MCS 3, payload 1000, 2 streams gives
            // "Ref_File_N_20_MCS11_1000_SS2.mimo". headerML must already hold a parsed header.
            refFileName = string.Format("Ref_File_{0}_{1}_MCS{2}_{3}_SS{4}.mimo",
                                            headerML[StandardFieldName, 1],
                                            headerML[BandwidthFieldName, 1],
                                            mcsNum,
                                            headerML[PayloadLengthFieldName, 1],
                                            numberOfStreams);
            return refFileName;
        }

        /// <summary>
        /// Creates the reference data generator in the background and reads its version
        /// </summary>
        private void CreateRefDataGenerator()
        {
            var oldCursor = this.Cursor;

            this.Cursor = Cursors.Wait;

            var worker = new BackgroundWorker();

            // The generator is constructed off the UI thread. A failure is reported in a message
            // box and logged, leaving the field null.
            worker.DoWork += (d, e) =>
            
            { //Catch a .NET installation issue.
                try
                {
                    refDataGenerator = new RefDataGenerator();
                }
                catch (Exception error)
                {
                    StringBuilder sb = new StringBuilder("Failed To create the Reference File Generator");
                    sb.AppendLine();
                    sb.AppendLine("Please see the event log for further information.");

                    MessageBox.Show(sb.ToString(),
                        "Error Creating Reference File Generator",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);

                    refFileGenLogger.Log(error);
                }
            };

            // RunWorkerCompleted runs on the thread that started the worker, here the UI thread,
            // so the cursor and properties can be touched directly.
            worker.RunWorkerCompleted += (d, e) =>
            {
                this.Cursor = oldCursor;

                if (refDataGenerator == null)
                {
                    Close();
                    return;
                }

                // Requests one output, a struct whose "release" and "subVersion" character fields
                // are joined after a "V" to form the displayed version.
                var versionInfo = refDataGenerator.RefDataGenVersionNumber(1);

                MWStructArray versionML = (MWStructArray)versionInfo[0];

                RefDataGeneratorVersion = "V" + ((MWCharArray)versionML["release", 1]).ToString() + ((MWCharArray)versionML["subVersion", 1]).ToString();
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Event handler for when the Constellation Data Source changes
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void ConstellationDataInputBrowseButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // In File mode an existing CSV is opened. In instrument mode a save location is chosen
            // and, if the check box allows, the instrument data is written there.
            if (constellationDataFileSelected)
            {
                var openFileDialog = new System.Windows.Forms.OpenFileDialog
                {
                    InitialDirectory = ConstellationFileLocation,
                    DefaultExt = ".csv",
                    Filter = "Constellation Data (.csv)|*.csv"
                };

                System.Windows.Forms.DialogResult result = openFileDialog.ShowDialog();

                // The dialog result is compared through its string name, so only OK proceeds.
                if (result.ToString() == "OK")
                {
                    // update fileName and fileLocation
                    ConstellationFilePath = Path.GetDirectoryName(openFileDialog.FileName) + "\\";
                    // The directory gets a trailing backslash before the name is set, so the
                    // rebuilt location has a single separator.
                    ConstellationFileName = Path.GetFileName(openFileDialog.FileName);
                    updatedConstellationDataFileLocation = ConstellationFilePath;

                    CheckConstellationDataFileName();

                    // Only a file whose header line matches one of the expected patterns enables
                    // creation. It also supplies the values for the default reference name.
                    if (GetConstellationHeaderFromFile(ConstellationFileLocation))
                    {
                        ReferenceFileName = CreateDefaultMimoName();
                        referenceFileNameUpdated = true;
                        createReferenceFileButton.IsEnabled = true;
                    }
                    else
                    {
                        MessageBox.Show($"{ConstellationFileName} is not a constellation data file.",
                                        "Constellation Data File Error",
                                        MessageBoxButton.OK, 
                                        MessageBoxImage.Warning);
                        createReferenceFileButton.IsEnabled = false;
                    }
                }
            }
            else
            {
                // The dialog opens on the current location's folder, with its file name prefilled.
                var saveFileDialog = new System.Windows.Forms.SaveFileDialog
                {
                    InitialDirectory = Path.GetDirectoryName(ConstellationFileLocation),
                    FileName = Path.GetFileName(ConstellationFileLocation),
                    DefaultExt = ".csv",
                    AddExtension = true,
                    Filter = "Constellation Data (.csv)|*.csv"
                };

                System.Windows.Forms.DialogResult result = saveFileDialog.ShowDialog();

                if (result.ToString() == "OK")
                {
                    updatedConstellationDataFileLocation = saveFileDialog.FileName;
                    ConstellationFilePath = Path.GetDirectoryName(saveFileDialog.FileName) + "\\";
                    ConstellationFileName = Path.GetFileName(saveFileDialog.FileName);

                    // Instrument data is written only when the check box is both enabled and
                    // checked. If the viewer fails to save, the handler stops with the controls
                    // left as they are.
                    if (saveConstellationDataCheckBox.IsEnabled && saveConstellationDataCheckBox.IsChecked.GetValueOrDefault())
                    {
                        viewer.ConstallationSaveLocation = ConstellationFileLocation;

                        if (!viewer.SaveConstellationDataToFile())
                        {
                            return;
                        }
                    }

                    CheckConstellationDataFileName();

                    // The header is read back from the file just written, to build the default
                    // reference name.
                    if (GetConstellationHeaderFromFile(ConstellationFileLocation))
                    {
                        ReferenceFileName = CreateDefaultMimoName();
                        referenceFileNameUpdated = true;
                        createReferenceFileButton.IsEnabled = true;
                    }
                    else
                    {
                        createReferenceFileButton.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for when the Save Reference File Location changes
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void SaveReferenceFileBrowseButtonClickHandler(object sender, RoutedEventArgs e)
        {
            var fileDialog = new System.Windows.Forms.FolderBrowserDialog
            {
                SelectedPath = ReferenceFilePath
            };

            System.Windows.Forms.DialogResult result = fileDialog.ShowDialog();

            if (result.ToString() == "OK")
            {
                // A trailing backslash is appended. The save path uses Path.Combine, so the
                // separator is harmless.
                ReferenceFilePath = fileDialog.SelectedPath + "\\";
            }
        }

        /// <summary>
        /// Event handler for when the scramble seed is selected/changed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void ScrambleSeedRadioButtonCheckedHandler(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb == null)
            {
                return;
            }

            // Each seed radio button carries an integer Tag. A Tag that is not an integer makes
            // int.Parse throw.
            scrambleSeedFlag = int.Parse(rb.Tag.ToString());
        }

        /// <summary>
        /// Event handler for when the mouse left button is pressed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void ReferenceFileGeneratorWindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by pressing the left button on any part not
            // handled by a control.
            this.DragMove();
        }

        private void SaveConstellationDataCheckBoxCheckedHandler(object sender, RoutedEventArgs e)
        {
            constellationDataInputLocationTextBox.IsEnabled = true;

            // Checking the box restores the default CSV name and re-evaluates the create button.
            // It is then disabled if no reference name exists yet.
            ConstellationFileName = "ConstellationDataFile.csv";

            CheckConstellationDataFileName();
            createConstellationDataSelected = true;
            CreateConstellationDataSelection();

            if (string.IsNullOrEmpty(ReferenceFileName))
            {
                createReferenceFileButton.IsEnabled = false;
            }
        }

        private void SaveConstellationDataCheckBoxUncheckedHandler(object sender, RoutedEventArgs e)
        {
            constellationDataInputLocationTextBox.IsEnabled = false;

            // Unchecking disables the location box and browse controls. Creation is re-enabled
            // only when a reference name is already set.
            ConstellationFileLocation = ConstructConstellationFileLocation();
            createConstellationDataSelected = false;
            CreateConstellationDataSelection();

            if (!string.IsNullOrEmpty(ReferenceFileName))
            {
                createReferenceFileButton.IsEnabled = true;
            }
        }

        private void CheckConstellationDataFileName()
        {
            var fileName = Path.GetFileName(ConstellationFileLocation);

            // The extension test is case-sensitive: "data.csv" enables creation, "data.CSV"
            // disables it. A location ending in a separator yields an empty name and disables it
            // too.
            if (fileName.EndsWith(".csv"))
            {
                createReferenceFileButton.IsEnabled = true;
            }
            else
            {
                createReferenceFileButton.IsEnabled = false;
            }
        }

        private void CreateConstellationDataSelection()
        {
            // Both controls follow the save-constellation choice together.
            if (createConstellationDataSelected)
            {
                constellationDataInputLocationLabel.IsEnabled = true;
                constellationDataInputBrowseButton.IsEnabled = true;
            }
            else
            {
                constellationDataInputLocationLabel.IsEnabled = false;
                constellationDataInputBrowseButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Event handler for when the number of streams setting is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumberOfStreamsComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the stream count is then left
            // unchanged.
            if (numberOfStreamsComboBox.SelectedIndex != -1)
            {
                numberOfStreams = int.Parse(numberOfStreamsComboBox.SelectedValue.ToString());
                // The name is regenerated only when it was generated from a header, so a name set
                // another way is kept.
                if (referenceFileNameUpdated)
                {
                    ReferenceFileName = CreateDefaultMimoName();
                }
            }
            
        }

        private void SaveReferenceFile()
        {
            // Name rules: an empty name is replaced by the generated default, and a name without
            // an extension gets ".mimo" appended. For example, "Ref" becomes "Ref.mimo", while
            // "Ref.bin" is kept as is.
            if (String.IsNullOrEmpty(ReferenceFileName))
            {
                ReferenceFileName = CreateDefaultMimoName();
            }
            else if (String.IsNullOrEmpty(Path.GetExtension(ReferenceFileName)))
            {
                ReferenceFileName += ReferenceFileExtension;
            }

            // The path and name are joined with Path.Combine, so ReferenceFilePath may or may not
            // end with a separator.
            string outputPath = Path.Combine(ReferenceFilePath, ReferenceFileName);

            // Buttons are disabled while the file is being written and re-enabled afterwards.
            createReferenceFileButton.IsEnabled = false;
            constellationDataInputBrowseButton.IsEnabled = false;
            closeButton.IsEnabled = false;

            // Overwrites any existing file with the text header. StreamWriter created from a path
            // uses UTF-8 without a byte-order mark.
            using (var streamWriter = new StreamWriter(outputPath, false))
            {
                streamWriter.Write(referenceDataHeader);
            }

            // The same file is reopened in append mode so the binary data follows the header
            // directly.
            using (Stream output = new FileStream(outputPath, FileMode.Append, FileAccess.Write, FileShare.None))
            using (var writer = new BinaryWriter(output))
            {
                foreach (double bit in referenceData)
                {
                    double tmp = (double)bit;
                    // Each value becomes a single byte; the cast drops any fractional part, so 1.0
                    // is written as 1.
                    writer.Write((byte)tmp);
                }
            }
                                 

            createReferenceFileButton.IsEnabled = true;
            constellationDataInputBrowseButton.IsEnabled = true;
            closeButton.IsEnabled = true;
        }

        private void CreateReferenceFileButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // saveConstellationData and the original path and name are captured by the completion
            // handler, which uses them to clean up a temporary file.
            var saveConstellationData = true;
            string originalConstellationFilePath = string.Empty;
            string originalConstellationFileName = string.Empty;


            // The check box is enabled only for the instrument source. In that case the instrument
            // data is first saved to a CSV that the generator input is read from.
            if (saveConstellationDataCheckBox.IsEnabled)
            {
                // When the data is not to be kept, it goes to "temp.csv" under the user's
                // application data folder. The current path and name are remembered so they can be
                // restored afterwards.
                if (saveConstellationDataCheckBox.IsChecked == false)
                {
                    saveConstellationData = false;
                    originalConstellationFilePath = ConstellationFilePath;
                    originalConstellationFileName = ConstellationFileName;
                    ConstellationFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Rendalor\CombiView";
                    ConstellationFileName = "temp.csv";

                    if (!Directory.Exists(ConstellationFilePath))
                    {
                        Directory.CreateDirectory(ConstellationFilePath);
                    }

                    // The separator is added only after the directory check, which used the path
                    // without it.
                    ConstellationFilePath = ConstellationFilePath + "\\";
 
                    viewer.ConstallationSaveLocation = ConstellationFileLocation;
                }
                else
                {
                    // An existing file at the chosen location is deleted first, so the viewer
                    // writes a new file.
                    if (string.IsNullOrEmpty(ConstellationFileName))
                    {
                        ConstellationFileName = "ConstellationDataFile.csv";
                    }

                    viewer.ConstallationSaveLocation = ConstellationFileLocation;

                    if (File.Exists(viewer.ConstallationSaveLocation))
                    {
                        File.Delete(viewer.ConstallationSaveLocation);
                    }
                }

                // If saving fails, creation is disabled and the handler stops before any controls
                // are locked.
                if (!viewer.SaveConstellationDataToFile())
                {
                    createReferenceFileButton.IsEnabled = false;
                    MessageBox.Show("Could not save the constellation data",
                                    "Error Saving Constellation Data",
                                    MessageBoxButton.OK, 
                                    MessageBoxImage.Warning);
                    return;
                }
            }

            // IsNullOrWhiteSpace alone covers both tests; either way, nothing happens without a
            // constellation file name.
            if (string.IsNullOrEmpty(ConstellationFileName) || string.IsNullOrWhiteSpace(ConstellationFileName))
            {
                return;
            }
            var oldCursor = this.Cursor;

            this.Cursor = Cursors.Wait;

            // Input controls stay locked until the worker's finally block posts their re-enabling.
            constellationDataGroupBox.IsEnabled = false;

            referenceFileSettingsGroupBox.IsEnabled = false;

            scrambleSeedGroupBox.IsEnabled = false;

            constellationDataInputLocationLabel.IsEnabled = false;

            createReferenceFileButton.IsEnabled = false;

            closeButton.IsEnabled = false;


            // Previous results are cleared so stale values are not shown during the run.
            ScrambleSeed = null;
            TotalNumberofSymbols = null;
            MeasuredSymbols = null;

            // Parses both header and data rows from the file. On failure every locked control
            // except the create button is unlocked again.
            if (!GetConstellationDataFromFile(ConstellationFileLocation))
            {
                constellationDataGroupBox.IsEnabled = true;
                referenceFileSettingsGroupBox.IsEnabled = true;
                scrambleSeedGroupBox.IsEnabled = true;
                constellationDataInputLocationLabel.IsEnabled = true;
                createReferenceFileButton.IsEnabled = false;
                closeButton.IsEnabled = true;
                Progress = 0;
                this.Cursor = oldCursor;
                MessageBox.Show($"{ConstellationFileName} is not a constellation data file.",
                                "Constellation Data File Error",
                                MessageBoxButton.OK, 
                                MessageBoxImage.Warning);
                return;
            }

            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, 
                                        new Action(() => 
                                        { 
                                            Progress = 0; 
                                        }));

            var bw = new BackgroundWorker();
            // Runs on a worker thread. The stream count and seed mode are wrapped as MATLAB arrays
            // and released by the using blocks.
            bw.DoWork += (d, s) =>
            {
                error = null;

                using (var mlNumStreams = (MWArray)numberOfStreams)
                {
                    using (var mlScrambleType = (MWArray)scrambleSeedFlag)
                    {
                        using (var mwCallback = new MWObjectArray(this))
                        {
                            try
                            {
                                // Six outputs are requested, read in order: an error struct, the
                                // scramble seed, total symbols, measured symbols, the header text
                                // and the data vector. The window itself is passed as the last
                                // argument.
                                var args =
                                    refDataGenerator.CompMimoRefDataGen(6,
                                                                        headerML,
                                                                        settingsML,
                                                                        constellationDataMatrix,
                                                                        mlNumStreams,
                                                                        mlScrambleType,
                                                                        mwCallback);
                                error = new MatlabError((MWStructArray)args[0]);

                                int newScrambleSeed = ((MWNumericArray)args[1]).ToScalarInteger();
                                int newTotalNumberofSymbols = ((MWNumericArray)args[2]).ToScalarInteger();
                                int newMeasuredSymbols = ((MWNumericArray)args[3]).ToScalarInteger();
                                string refDataHeader = ((MWCharArray)args[4]).ToString();

                                // Only the real part is taken, as a double array, so the MATLAB
                                // output can be disposed afterwards.
                                referenceData = (double[])((MWNumericArray)args[5]).ToVector(MWArrayComponent.Real);

                                DataHeader = refDataHeader;

                                // All output arrays are released once their values have been
                                // copied into .NET types.
                                foreach (var arg in args)
                                {
                                    arg.Dispose();
                                }
                                args = null;

                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    // A seed is shown only when positive. Otherwise it stays null
                                    // from the clearing done before the run.
                                    if (newScrambleSeed > 0)
                                    {
                                        ScrambleSeed = newScrambleSeed;
                                    }
                                    TotalNumberofSymbols = newTotalNumberofSymbols;
                                    MeasuredSymbols = newMeasuredSymbols;
                                }));

                            }
                            catch (Exception ex)
                            {
                                // The exception is logged and rethrown. BackgroundWorker then
                                // hands it to RunWorkerCompleted, and the finally block still runs
                                // first.
                                SRWApplet.LogException("CombiView SRW Reference File Generator encountered the following error while creating the reference file:", ex);
                                throw;
                            }
                            finally
                            {
                                // Posted to the UI thread whether generation succeeded or threw.
                                // It unlocks the controls and decides what to do with the result.
                                this.Dispatcher.BeginInvoke(
                                                        new Action(
                                                            () =>
                                                            {
                                                                this.constellationDataGroupBox.IsEnabled = true;
                                                                this.referenceFileSettingsGroupBox.IsEnabled = true;
                                                                this.scrambleSeedGroupBox.IsEnabled = true;
                                                                this.constellationDataInputLocationLabel.IsEnabled = true;
                                                                this.createReferenceFileButton.IsEnabled = true;
                                                                this.closeButton.IsEnabled = true;
                                                                this.Cursor = oldCursor;

                                                                // Code 0 means success: the file is written and the
                                                                // output folder is stored if it differs from the
                                                                // registry value. When the call threw before the
                                                                // error struct was read, error is null and neither
                                                                // branch runs.
                                                                if (error != null && error.Code == 0)
                                                                {
                                                                    SaveReferenceFile();

                                                                    var lastDirectory = SRWRegistry.GetDirectory("CompositeMimoFolder");

                                                                    if (!ReferenceFilePath.Equals(lastDirectory, StringComparison.Ordinal))
                                                                    {
                                                                        SRWRegistry.SetDirectory("CompositeMimoFolder", ReferenceFilePath);
                                                                    }
                                                                }
                                                                else if (error != null)
                                                                {
                                                                    StringBuilder message = new StringBuilder();
                                                                    message.AppendLine("Failed to create the reference file");
                                                                    message.AppendFormat("Error Code: {0}", error.Code);
                                                                    message.AppendLine();
                                                                    message.AppendFormat("Error Message: {0}", error.Message);
                                                                    message.AppendLine();

                                                                    MessageBox.Show(message.ToString(),
                                                                                    "Error Creating The Reference File",
                                                                                    MessageBoxButton.OK,
                                                                                    MessageBoxImage.Error);

                                                                    StringBuilder logMessage = new StringBuilder();
                                                                    logMessage.AppendFormat("Exception Error Code: {0}", error.Code);
                                                                    logMessage.AppendLine();
                                                                    logMessage.AppendFormat("Exception Message: {0}", error.Message);
                                                                    logMessage.AppendLine();
                                                                    logMessage.AppendLine();
                                                                    logMessage.AppendLine("Stack Trace:");
                                                                    logMessage.Append(error.CallStack);

                                                                    refFileGenLogger.Log(logMessage.ToString());
                                                                }

                                                                // Data and matrix are released after every run, so
                                                                // each new run must parse the CSV again.
                                                                referenceData = null;
                                                                constellationDataMatrix.Dispose();
                                                                constellationDataMatrix = null;
                                                                GC.Collect();
                                                            }));
                            }
                        }
                    }
                }
            };

            bw.RunWorkerCompleted += (d, sw) =>
            { 
                Progress = 0;

                // When the instrument data was not to be kept, the temporary CSV is deleted and
                // the original path and name are restored.
                if (!saveConstellationData)
                {
                    if (File.Exists(viewer.ConstallationSaveLocation))
                    {
                        File.Delete(viewer.ConstallationSaveLocation);
                    }

                    if (!string.IsNullOrEmpty(originalConstellationFilePath))
                    {
                        ConstellationFilePath = originalConstellationFilePath;
                    }

                    if (!string.IsNullOrEmpty(originalConstellationFileName))
                    {
                        ConstellationFileName = originalConstellationFileName;
                    }
                }
            };

            bw.RunWorkerAsync();
        }

        private bool GetConstellationHeaderFromFile(string csvFile)
        {
            // Opens the file and delegates; a missing file makes File.OpenText throw.
            using (var sr = File.OpenText(csvFile))
            {
                return GetConstellationHeaderFromFile(sr);
            }
        }

        private bool GetConstellationHeaderFromFile(StreamReader sr)
        {
            // Full header format with eight comma-separated fields, for example
            // "N,20,3,1000,BCC,LONG,MIXED,2". The PPDU format field may be empty.
            string csvPattern1 = $@"\b(?'{StandardFieldName}'\w+),(?'{BandwidthFieldName}'\d+),(?'{McsFieldName}'\d+),(?'{PayloadLengthFieldName}'\d+),(?'{EncoderTypeFieldName}'\w+),(?'{GuardIntervalFieldName}'\w+),(?'{PpduFormatFieldName}'\w*),(?'{NumPacketsFieldName}'\d+)";
            Regex rx1 = new Regex(csvPattern1);

            // Legacy header format with five fields, for example "N,20,3,1000,2". Its encoder,
            // guard interval and PPDU format take defaults below.
            string csvPattern2 = $@"\b(?'{StandardFieldName}'\w+),(?'{BandwidthFieldName}'\d+),(?'{McsFieldName}'\d+),(?'{PayloadLengthFieldName}'\d+),(?'{NumPacketsFieldName}'\d+)";
            Regex rx2 = new Regex(csvPattern2);

            var ok = false;
            var legacyMode = false;

            string line = null;
            // Lines are read until the first header match. The reader is left just after that
            // line, which GetConstellationDataFromFile relies on. Neither pattern is anchored, so
            // the header may sit anywhere within a line.
            while (!ok && (line = sr.ReadLine()) != null)
            {
                // The full pattern is tried first. The legacy pattern is tried only when it fails,
                // and that case sets legacyMode.
                Match match = rx1.Match(line);

                if (!match.Success)
                {
                    match = rx2.Match(line);

                    if (!match.Success)
                    {
                        continue;
                    }

                    legacyMode = true;
                } 

                ok = true;

                var standard = match.Groups[StandardFieldName].Value;
                // The patterns ensure digits only, but a value beyond int range still makes
                // int.Parse throw.
                var bandwidth = int.Parse(match.Groups[BandwidthFieldName].Value);
                var mcsNumber = int.Parse(match.Groups[McsFieldName].Value);
                var payloadLength = int.Parse(match.Groups[PayloadLengthFieldName].Value);
                var encoderType = "BCC";
                var guardInterval = "LONG";
                var ppduFormat = "MIXED";
                if (!legacyMode)
                {
                    encoderType = match.Groups[EncoderTypeFieldName].Value;
                    guardInterval = match.Groups[GuardIntervalFieldName].Value;
                    ppduFormat = match.Groups[PpduFormatFieldName].Value;
                }
                var numOfPackets = int.Parse(match.Groups[NumPacketsFieldName].Value);

                var dataFieldNames = new string[] {
                    StandardFieldName,
                    BandwidthFieldName,
                    McsFieldName,
                    PayloadLengthFieldName,
                    EncoderTypeFieldName,
                    GuardIntervalFieldName,
                    PpduFormatFieldName,
                    NumPacketsFieldName
                };

                // The previous header struct is released before a new one replaces it.
                if (headerML != null)
                {
                    headerML.Dispose();
                }
                headerML = new MWStructArray(1, 1, dataFieldNames);
                headerML[StandardFieldName, 1] = standard;
                headerML[BandwidthFieldName, 1] = bandwidth;
                headerML[McsFieldName, 1] = mcsNumber;
                headerML[PayloadLengthFieldName, 1] = payloadLength;
                headerML[EncoderTypeFieldName, 1] = encoderType;
                headerML[GuardIntervalFieldName, 1] = guardInterval;
                headerML[PpduFormatFieldName, 1] = ppduFormat;
                headerML[NumPacketsFieldName, 1] = numOfPackets;

                // The settings struct receives the same values as the header struct; both are
                // passed to the generator.
                settingsML = new MWStructArray(1, 1, dataFieldNames);
                settingsML[StandardFieldName, 1] = standard;
                settingsML[BandwidthFieldName, 1] = bandwidth;
                settingsML[McsFieldName, 1] = mcsNumber;
                settingsML[PayloadLengthFieldName, 1] = payloadLength;
                settingsML[EncoderTypeFieldName, 1] = encoderType;
                settingsML[GuardIntervalFieldName, 1] = guardInterval;
                settingsML[PpduFormatFieldName, 1] = ppduFormat;
                settingsML[NumPacketsFieldName, 1] = numOfPackets;
            }

            // False when no line matched. The structs then keep whatever they held before.
            return ok;
        }

        private bool GetConstellationDataFromFile(string csvFile)
        {
            // The same reader is used for header and data, so data matching starts after the
            // header line.
            using (var sr = File.OpenText(csvFile))
            {
                if (!GetConstellationHeaderFromFile(sr))
                {
                    return false;
                }

                // The packet count from the header fixes how many numbers make one row.
                var numOfPackets = ((MWNumericArray)headerML[NumPacketsFieldName, 1]).ToScalarInteger();
                var sbPattern = new StringBuilder();
                for (int i = 0; i < numOfPackets; ++i)
                {
                    // Each packet adds two numbers, each with optional sign, decimals and
                    // exponent. The trailing comma is trimmed. With 2 packets a row is four
                    // comma-separated numbers.
                    sbPattern.Append(@"([-+]?\d*\.?\d+([eE][-+]?\d+)?),([-+]?\d*\.?\d+([eE][-+]?\d+)?),");
                }
                Regex rx = new Regex(sbPattern.ToString().TrimEnd(','));

                // The rest of the file is matched at once. Each match becomes one matrix row, and
                // text that fits no row is skipped.
                var data = sr.ReadToEnd();
                var matches = rx.Matches(data);
                // No matching rows means failure, even though the header structs were already
                // replaced.
                if (matches.Count == 0)
                {
                    return false;
                }

                // Example: 2 packets and 100 matching rows give a 100 by 4 matrix.
                var dim = new int[] { matches.Count, numOfPackets * 2 };

                // The previous matrix is released before a new one is allocated.
                if (constellationDataMatrix != null)
                {
                    constellationDataMatrix.Dispose();
                    GC.Collect();
                }
                constellationDataMatrix = new MWNumericArray(MWArrayComplexity.Real,
                                                             MWNumericType.Single,
                                                             dim);
                // MATLAB indexing is 1-based, hence row and column counters start at 1.
                var index = new int[dim.Length];
                var outRow = 1;
                foreach (Match match in matches)
                {
                    var first = true;
                    var even = false;
                    var outCol = 1;
                    // Group 0 is the whole match. After it, each number group is followed by its
                    // exponent group, which the even flag skips. Row "1.0,-2e-3" yields groups
                    // "1.0", "", "-2e-3", "e-3", giving columns 1.0 and -0.002.
                    foreach (Group group in match.Groups)
                    {
                        if (first)
                        {
                            first = false;
                            continue;
                        }

                        if (even)
                        {
                            even = false;
                            continue;
                        }
                        index[0] = outRow;
                        index[1] = outCol;
                        // InvariantCulture makes "." the decimal separator whatever the system
                        // locale.
                        constellationDataMatrix[index] = (MWNumericArray)float.Parse(group.Value, CultureInfo.InvariantCulture);

                        outCol++;
                        even = true;
                    }
                    first = true;
                    outRow++;
                }
            }

            return true;
        }
    }
}
