/*
 * Drives a WPF window with two jobs: saving captured constellation data to CSV files, and
 * generating reference files from a chosen constellation file. Most settings pass straight through
 * to the shared ReferenceFileGenerator. Each setter writes to the generator and raises a change
 * event. PropertyChangedHandler listens to those events and rebuilds the displayed file names.
 * ReferenceFileGeneratorPropertyChangedHandler copies the generator's state, progress and results
 * back, usually by posting to the dispatcher captured in the constructor. Commands gate each
 * action on prefix validity, the current selection, the data status and whether a generation is
 * running. Dispose detaches both handlers.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;

    /// <summary>
    /// IDataErrorInfo covers only the two file name prefixes. Validating a prefix also sets the
    /// private validity flags, which the name builders and the CanExecute checks read.
    /// </summary>
    public class ReferenceFileGeneratorViewModel : BindableObject, IDisposable, IDataErrorInfo
    {
        /// <summary>
        /// Shown instead of a file name whenever one cannot be built: an invalid prefix, no
        /// selected constellation file, or constellation data that is not valid or has no header.
        /// </summary>
        private const string InvalidFileNameIndicator = "-";
        /// <summary>
        /// Characters rejected in prefixes on top of the platform's invalid file name characters.
        /// They are also listed first in the validation message.
        /// </summary>
        private const string InvalidFilenameChars = "<>:\"/\\|?*";

        /// <summary>
        /// Fixed option lists exposed to the view. The N lists are used when no constellation file
        /// is selected or its standard is "N"; any other standard gets the AC lists.
        /// </summary>
        private readonly List<int> numberOfStreamsChoices = new List<int> { 2, 3, 4 };
        private readonly List<int> bandwidthsNChoices = new List<int> { 20, 40 };
        private readonly List<int> bandwidthsAcChoices = new List<int> { 20, 40, 80 };
        private readonly List<int> mcsNChoices = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7 };
        private readonly List<int> mcsAcChoices = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        private readonly List<string> encoderChoices = new List<string> { "BCC", "LDPC" };
        private readonly List<string> ppduFormatChoices = new List<string> { "Mixed", "Greenfield" };

        /// <summary>
        /// Owns most settings, so the matching properties here read and write it directly. The view
        /// model itself stores only derived names, results and flags.
        /// </summary>
        private readonly ReferenceFileGenerator referenceFileGenerator;
        private readonly IDialogService dialogService;
        private readonly IFileDialogService fileDialogService;
        private readonly IMsgBoxService msgBoxService;
        private readonly IWaitCursorService waitCursorService;

        /// <summary>
        /// Dispatcher of the thread that ran the constructor. The view model must be created on the
        /// UI thread so that updates posted from worker threads run there.
        /// </summary>
        private Dispatcher uiDispatcher;

        private DelegateCommand saveConstellationDataCommand;
        private DelegateCommand browseConstellationDataLocationCommand;
        private DelegateCommand browseReferenceFileLocationCommand;
        private DelegateCommand defaultReferenceFileSettingsCommand;
        private DelegateCommand createReferenceFileCommand;
        private DelegateCommand closeCommand;

        private string constellationDataStatusMessage;
        private string constellationFileNamePrefix;
        private bool isConstellationFileNamePrefixValid;
        private string constellationFileName;
        private ReadOnlyObservableCollection<ConstellationDataFile> constellationDataFiles;
        private ConstellationDataFile selectedConstellationDataFile;
        /// <summary>
        /// True only when the selection last moved between no file and some file. It makes the next
        /// selection handling reset settings even when the standard is unchanged.
        /// </summary>
        private bool isReferenceFileInfoUpdateRequired;
        /// <summary>
        /// Standard of the file the settings were last defaulted for. It holds "N" when no file is
        /// selected, matching the lists shown in that case.
        /// </summary>
        private string oldWlanStandard;
        private string referenceFileNamePrefix;
        private bool isReferenceFileNamePrefixValid;
        private string referenceFileName;
        private float progress;
        /// <summary>
        /// Results of the last generation. Null means nothing is shown; they are cleared before
        /// each run and again after a failed one.
        /// </summary>
        private int? scrambleSeed;
        private int? totalNumberofSymbols;
        private int? measuredSymbols;
        private bool isGeneratorValid;
        private bool isGeneratingReferenceFile;

        public ReferenceFileGeneratorViewModel(
            ReferenceFileGenerator referenceFileGenerator,
            IDialogService dialogService,
            IFileDialogService fileDialogService,
            IMsgBoxService msgBoxService,
            IWaitCursorService waitCursorService)
        {
            this.referenceFileGenerator = referenceFileGenerator;
            // Subscribed before any settings are assigned, so generator events raised from here on
            // reach this object. Dispose removes the subscription.
            this.referenceFileGenerator.PropertyChanged += this.ReferenceFileGeneratorPropertyChangedHandler;

            this.uiDispatcher = Dispatcher.CurrentDispatcher;

            this.dialogService = dialogService;
            this.fileDialogService = fileDialogService;
            this.msgBoxService = msgBoxService;
            this.waitCursorService = waitCursorService;

            // Hooked before the assignments below, so every assignment that changes a value runs
            // PropertyChangedHandler and rebuilds the file names.
            this.PropertyChanged += this.PropertyChangedHandler;

            this.CreateCommands();

            // Any state other than initialized, including a failed one, starts initialization
            // again. IsGeneratorValid stays false until the CurrentState handler sees initialized.
            if (this.referenceFileGenerator.CurrentState != ReferenceFileGeneratorState.initialized)
            {
                this.waitCursorService.Show();
                this.IsGeneratorValid = false;
                this.referenceFileGenerator.Initialize();
            }
            else
            {
                this.IsGeneratorValid = true;
                // An already initialized generator is marked valid at once and only has its
                // constellation file list refreshed.
                this.referenceFileGenerator.RefreshConstellationFiles();
            }

            // The field starts false, so setting the flag first lets the prefix assignment below
            // get past the prefix check in UpdateConstellationFileName.
            this.IsConstellationFileNamePrefixValid = true;
            this.ConstellationFileNamePrefix = "Constellation_Data_";

            // Selects the first available file, or none. The selection change runs
            // UpdateForConstellationDataFileChange, which defaults the settings from that file.
            this.UpdateConstellationFiles();

            this.isReferenceFileInfoUpdateRequired = true;

            // Copies bandwidth, MCS, encoder and PPDU format from the selected file, or uses the
            // fixed defaults when none is selected.
            this.DefaultReferenceFileSettings();

            // Records the standard just defaulted for. A later selection of another file with the
            // same standard then keeps the user's settings.
            this.oldWlanStandard = this.SelectedConstellationDataFile == null ? "N" : this.SelectedConstellationDataFile.Standard;

            this.IsReferenceFileNamePrefixValid = true;
            // UpdateReferenceFileName adds the separating underscore itself, so this default has
            // none.
            this.ReferenceFileNamePrefix = "C_MIMO_Ref";

            // Written to the generator and raised only if the generator holds a different value.
            // The seed type below works the same way.
            this.NumberOfStreams = 2;

            this.ScrambleSeedType = ScrambleSeedType.@fixed;

            this.IsGeneratingReferenceFile = false;

            // Assigned even though the fields are already null because these setters raise without
            // comparing, so the bound values start blank.
            this.ScrambleSeed = null;
            this.TotalNumberofSymbols = null;
            this.MeasuredSymbols = null;

            // Builds the text from the current data status. Later changes arrive through the
            // ConstellationDataStatus and ConstellationDataHeader events.
            this.UpdateConstellationDataStatusMessage();
        }

        /// <summary>
        /// Assigned by the owner of the window. CloseExecute and the failedToInitialize branch of
        /// the generator handler both invoke it.
        /// </summary>
        public Action CloseAction { get; set; }

        public ICommand SaveConstellationDataCommand
        {
            get { return this.saveConstellationDataCommand; }
        }

        public ICommand BrowseConstellationDataLocationCommand
        {
            get { return this.browseConstellationDataLocationCommand; }
        }

        public ICommand BrowseReferenceFileLocationCommand
        {
            get { return this.browseReferenceFileLocationCommand; }
        }

        public ICommand DefaultReferenceFileSettingsCommand
        {
            get { return this.defaultReferenceFileSettingsCommand; }
        }

        public ICommand CreateReferenceFileCommand
        {
            get { return this.createReferenceFileCommand; }
        }

        public ICommand CloseCommand
        {
            get { return this.closeCommand; }
        }

        /// <summary>
        /// Re-announced when the generator reaches the initialized state.
        /// </summary>
        public string RefDataGeneratorVersion
        {
            get { return this.referenceFileGenerator.Version; }
        }

        /// <summary>
        /// Built only by UpdateConstellationFileName, which sets "-" whenever a name cannot be
        /// formed.
        /// </summary>
        public string ConstellationFileName
        {
            get
            {
                return this.constellationFileName;
            }

            private set
            {
                if (value != this.constellationFileName)
                {
                    this.constellationFileName = value;
                    this.OnPropertyChanged(() => this.ConstellationFileName);
                }
            }
        }

        public string ConstellationFileNamePrefix
        {
            get
            {
                return this.constellationFileNamePrefix;
            }

            set
            {
                if (value != this.constellationFileNamePrefix)
                {
                    this.constellationFileNamePrefix = value;
                    this.OnPropertyChanged(() => this.ConstellationFileNamePrefix);
                }
            }
        }

        /// <summary>
        /// Stored on the generator. File paths are formed by appending a file name to this text
        /// directly, so it is expected to end with a directory separator.
        /// </summary>
        public string ConstellationFilesFolder
        {
            get
            {
                return this.referenceFileGenerator.ConstellationFilesFolder;
            }

            set
            {
                if (value != this.referenceFileGenerator.ConstellationFilesFolder)
                {
                    this.referenceFileGenerator.ConstellationFilesFolder = value;
                    this.OnPropertyChanged(() => this.ConstellationFilesFolder);
                }
            }
        }

        public string ConstellationDataStatusMessage
        {
            get
            {
                return this.constellationDataStatusMessage;
            }

            private set
            {
                if (value != this.constellationDataStatusMessage)
                {
                    this.constellationDataStatusMessage = value;
                    this.OnPropertyChanged(() => this.ConstellationDataStatusMessage);
                }
            }
        }

        /// <summary>
        /// True whenever the captured data cannot be saved. Re-announced on data status and header
        /// events.
        /// </summary>
        public bool IsSaveDataTooltipVisible
        {
            get
            {
                return this.referenceFileGenerator.ConstellationDataStatus != ConstellationDataStatus.valid;
            }
        }

        /// <summary>
        /// Replaced as a whole by UpdateConstellationFiles. The setter raises even when the same
        /// collection is assigned again.
        /// </summary>
        public ReadOnlyObservableCollection<ConstellationDataFile> ConstellationDataFiles
        {
            get
            {
                return this.constellationDataFiles;
            }

            private set
            {
                this.constellationDataFiles = value;
                this.OnPropertyChanged(() => this.ConstellationDataFiles);
            }
        }

        public ConstellationDataFile SelectedConstellationDataFile
        {
            get
            {
                return this.selectedConstellationDataFile;
            }

            set
            {
                // True only on a transition between no file and some file. For example, switching
                // from one N file to another gives false, so the handler keeps the current
                // settings. The property raises on every assignment, including the same value.
                this.isReferenceFileInfoUpdateRequired =
                    (this.selectedConstellationDataFile == null && value != null) ||
                    (this.selectedConstellationDataFile != null && value == null);

                this.selectedConstellationDataFile = value;
                this.OnPropertyChanged(() => this.SelectedConstellationDataFile);
            }
        }

        public string ReferenceFilesFolder
        {
            get
            {
                return this.referenceFileGenerator.ReferenceFilesFolder;
            }

            set
            {
                if (value != this.referenceFileGenerator.ReferenceFilesFolder)
                {
                    this.referenceFileGenerator.ReferenceFilesFolder = value;
                    this.OnPropertyChanged(() => this.ReferenceFilesFolder);
                }
            }
        }

        public string ReferenceFileName
        {
            get
            {
                return this.referenceFileName;
            }

            private set
            {
                if (value != this.referenceFileName)
                {
                    this.referenceFileName = value;
                    this.OnPropertyChanged(() => this.ReferenceFileName);
                }
            }
        }

        public string ReferenceFileNamePrefix
        {
            get
            {
                return this.referenceFileNamePrefix;
            }

            set
            {
                if (value != this.referenceFileNamePrefix)
                {
                    this.referenceFileNamePrefix = value;
                    this.OnPropertyChanged(() => this.ReferenceFileNamePrefix);
                }
            }
        }

        public List<int> NumberOfStreamsChoices
        {
            get { return this.numberOfStreamsChoices; }
        }

        public int NumberOfStreams
        {
            get
            {
                return this.referenceFileGenerator.NumberOfStreams;
            }

            set
            {
                if (value != this.referenceFileGenerator.NumberOfStreams)
                {
                    this.referenceFileGenerator.NumberOfStreams = value;
                    this.OnPropertyChanged(() => this.NumberOfStreams);
                }
            }
        }

        /// <summary>
        /// No file or an "N" file gives 20/40; any other standard gives 20/40/80. Re-announced by
        /// UpdateForConstellationDataFileChange when the standard changes.
        /// </summary>
        public List<int> BandwidthChoices
        {
            get
            {
                if (this.SelectedConstellationDataFile == null)
                {
                    return this.bandwidthsNChoices;
                }

                return this.SelectedConstellationDataFile.Standard == "N" ? this.bandwidthsNChoices : this.bandwidthsAcChoices;
            }
        }

        public int Bandwidth
        {
            get
            {
                return this.referenceFileGenerator.Bandwidth;
            }

            set
            {
                if (value != this.referenceFileGenerator.Bandwidth)
                {
                    this.referenceFileGenerator.Bandwidth = value;
                    this.OnPropertyChanged(() => this.Bandwidth);
                }
            }
        }

        /// <summary>
        /// No file or an "N" file gives MCS 0 to 7; any other standard gives 0 to 9.
        /// </summary>
        public List<int> McsNumberChoices
        {
            get
            {
                if (this.SelectedConstellationDataFile == null)
                {
                    return this.mcsNChoices;
                }

                return this.SelectedConstellationDataFile.Standard == "N" ? this.mcsNChoices : this.mcsAcChoices;
            }
        }

        public int McsNumber
        {
            get
            {
                return this.referenceFileGenerator.McsNumber;
            }

            set
            {
                if (value != this.referenceFileGenerator.McsNumber)
                {
                    this.referenceFileGenerator.McsNumber = value;
                    this.OnPropertyChanged(() => this.McsNumber);
                }
            }
        }

        public List<string> EncoderChoices
        {
            get { return this.encoderChoices; }
        }

        public string Encoder
        {
            get
            {
                return this.referenceFileGenerator.Encoder;
            }

            set
            {
                if (value != this.referenceFileGenerator.Encoder)
                {
                    this.referenceFileGenerator.Encoder = value;
                    this.OnPropertyChanged(() => this.Encoder);
                }
            }
        }

        public List<string> PpduFormatChoices
        {
            get { return this.ppduFormatChoices; }
        }

        /// <summary>
        /// The generator holds the format in upper case. The getter lower-cases it, then
        /// title-cases it with the current culture, so "GREENFIELD" becomes "Greenfield" and
        /// matches an entry in PpduFormatChoices.
        /// </summary>
        public string PpduFormat
        {
            get
            {
                if (string.IsNullOrEmpty(this.referenceFileGenerator.PpduFormat))
                {
                    return string.Empty;
                }

                TextInfo textInfo = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                return textInfo.ToTitleCase(textInfo.ToLower(this.referenceFileGenerator.PpduFormat));
            }

            set
            {
                if (value != this.referenceFileGenerator.PpduFormat)
                {
                    // Stores the value upper-cased, so "Mixed" from the view is kept as "MIXED". A
                    // null value stays null.
                    this.referenceFileGenerator.PpduFormat = value == null ? null : value.ToUpper();
                    this.OnPropertyChanged(() => this.PpduFormat);
                }
            }
        }

        /// <summary>
        /// Editable only for N data or when no file is selected. For any other standard the PPDU
        /// part is left out of the reference file name.
        /// </summary>
        public bool IsPpduFormatSelectable
        {
            get
            {
                if (this.SelectedConstellationDataFile == null)
                {
                    return true;
                }

                return this.SelectedConstellationDataFile.Standard == "N";
            }
        }

        public ScrambleSeedType ScrambleSeedType
        {
            get
            {
                return this.referenceFileGenerator.ScrambleSeedType;
            }

            set
            {
                if (value != this.referenceFileGenerator.ScrambleSeedType)
                {
                    this.referenceFileGenerator.ScrambleSeedType = value;
                    this.OnPropertyChanged(() => this.ScrambleSeedType);
                }
            }
        }

        /// <summary>
        /// Copied from the generator on the UI thread. The setter raises on every assignment, so a
        /// repeated value still refreshes the bar.
        /// </summary>
        public float Progress
        {
            get
            {
                return this.progress;
            }

            set
            {
                this.progress = value;
                this.OnPropertyChanged(() => this.Progress);
            }
        }

        /// <summary>
        /// Filled from generator events during a generation. A generator value of 0 is shown as
        /// null.
        /// </summary>
        public int? ScrambleSeed
        {
            get
            {
                return this.scrambleSeed;
            }

            set
            {
                this.scrambleSeed = value;
                this.OnPropertyChanged(() => this.ScrambleSeed);
            }
        }

        public int? TotalNumberofSymbols
        {
            get
            {
                return this.totalNumberofSymbols;
            }

            set
            {
                this.totalNumberofSymbols = value;
                this.OnPropertyChanged(() => this.TotalNumberofSymbols);
            }
        }

        public int? MeasuredSymbols
        {
            get
            {
                return this.measuredSymbols;
            }

            set
            {
                this.measuredSymbols = value;
                this.OnPropertyChanged(() => this.MeasuredSymbols);
            }
        }

        public bool IsGeneratorValid
        {
            get
            {
                return this.isGeneratorValid;
            }

            set
            {
                if (value != this.isGeneratorValid)
                {
                    this.isGeneratorValid = value;
                    this.OnPropertyChanged(() => this.IsGeneratorValid);
                }
            }
        }

        public bool IsGeneratingReferenceFile
        {
            get
            {
                return this.isGeneratingReferenceFile;
            }

            set
            {
                // The first true comes from DoWork on a pool thread, so the command requery is
                // posted to the UI dispatcher rather than called directly. The change also
                // re-announces CanUpdateSettings through PropertyChangedHandler.
                if (value != this.isGeneratingReferenceFile)
                {
                    this.isGeneratingReferenceFile = value;
                    this.OnPropertyChanged(() => this.IsGeneratingReferenceFile);
                    this.uiDispatcher.BeginInvoke((Action)(() => CommandManager.InvalidateRequerySuggested()));
                }
            }
        }

        /// <summary>
        /// Inverse of IsGeneratingReferenceFile. Bound inputs can use it to lock settings during a
        /// run.
        /// </summary>
        public bool CanUpdateSettings
        {
            get
            {
                return !this.IsGeneratingReferenceFile;
            }
        }

        #region private properties

        /// <summary>
        /// Written by the IDataErrorInfo indexer. A change reruns the constellation name builder
        /// and feeds SaveConstellationDataCanExecute.
        /// </summary>
        private bool IsConstellationFileNamePrefixValid
        {
            get
            {
                return this.isConstellationFileNamePrefixValid;
            }

            set
            {
                if (value != this.isConstellationFileNamePrefixValid)
                {
                    this.isConstellationFileNamePrefixValid = value;
                    this.OnPropertyChanged(() => this.IsConstellationFileNamePrefixValid);
                }
            }
        }

        /// <summary>
        /// Written by the IDataErrorInfo indexer. A change reruns UpdateReferenceFileName and feeds
        /// CreateReferenceFileCanExecute.
        /// </summary>
        private bool IsReferenceFileNamePrefixValid
        {
            get
            {
                return this.isReferenceFileNamePrefixValid;
            }

            set
            {
                if (value != this.isReferenceFileNamePrefixValid)
                {
                    this.isReferenceFileNamePrefixValid = value;
                    this.OnPropertyChanged(() => this.IsReferenceFileNamePrefixValid);
                }
            }
        }
        #endregion

        #region IDataErrorInfo
        public string Error
        {
            get
            {
                // Return nothing as validation is performed on individual properties.
                return null;
            }
        }

        /// <summary>
        /// Querying either prefix validates it and stores the result in the matching private flag.
        /// The names and command states follow that flag only once this indexer has been queried
        /// for the property. Any other name returns null, meaning no error.
        /// </summary>
        public string this[string name]
        {
            get
            {
                if (name == nameof(this.ReferenceFileNamePrefix))
                {
                    bool valid = false;
                    string result = ValidateFileNamePrefix(this.ReferenceFileNamePrefix, out valid);
                    this.IsReferenceFileNamePrefixValid = valid;
                    return result;
                }

                if (name == nameof(this.ConstellationFileNamePrefix))
                {
                    bool valid = false;
                    string result = ValidateFileNamePrefix(this.ConstellationFileNamePrefix, out valid);
                    this.IsConstellationFileNamePrefixValid = valid;
                    return result;
                }

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Detaches both handlers. Without this, the generator's event keeps the view model
        /// reachable and its handler keeps running after the window closes.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.referenceFileGenerator.PropertyChanged -= this.ReferenceFileGeneratorPropertyChangedHandler;
                this.PropertyChanged -= this.PropertyChangedHandler;
            }
        }

        private static bool BrowseReferenceFileLocationCanExecute()
        {
            return true;
        }

        private static bool BrowseConstellationDataLocationCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Builds the character list for the error text. It takes the fixed set first, then the
        /// platform's invalid path characters minus whitespace and control characters, which cannot
        /// be shown. Union drops duplicates and keeps first-seen order.
        /// </summary>
        private static string GetPrinatbleInvalidFilenameChars()
        {
            IEnumerable<char> invalidFileNameChars = Path.GetInvalidPathChars().Where(x => !char.IsWhiteSpace(x) && !char.IsControl(x));
            char[] chars = InvalidFilenameChars.ToCharArray();
            IEnumerable<char> result = chars.Union(invalidFileNameChars);
            return string.Join(", ", result);
        }

        /// <summary>
        /// Saving needs a valid prefix and valid captured data. The data status events force a
        /// requery so this check is re-read.
        /// </summary>
        private bool SaveConstellationDataCanExecute()
        {
            if (!this.IsConstellationFileNamePrefixValid)
            {
                return false;
            }

            return this.referenceFileGenerator.ConstellationDataStatus == ConstellationDataStatus.valid;
        }

        /// <summary>
        /// Warns and stops if the folder is gone, and asks before overwriting an existing file. It
        /// then saves under the current suggested name and selects the saved file in the list.
        /// </summary>
        private void SaveConstellationDataExecute()
        {
            if (!Directory.Exists(this.ConstellationFilesFolder))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("The folder {0} could not be found.", this.ConstellationFilesFolder);
                sb.AppendLine();
                sb.Append("Check that the folder exists and has not been removed.");
                this.msgBoxService.ShowWarning("Constellation Files Folder Not Found", sb.ToString());
                return;
            }

            bool overWriteExistingFile = true;

            if (File.Exists(this.ConstellationFilesFolder + this.ConstellationFileName))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0} already exists.", this.ConstellationFileName);
                sb.AppendLine();
                sb.Append("Do you wish to overwrite it?");
                // A No answer cancels the save and nothing is written.
                overWriteExistingFile = this.msgBoxService.AskForYesNoConfirmation("Overwrite Constellation Data File?", sb.ToString()).Value;
            }

            if (!overWriteExistingFile)
            {
                return;
            }

            this.referenceFileGenerator.SaveConstellationDataFile(this.ConstellationFileName);

            // Looks up the new file by the same concatenated path. If it is not in the current
            // list, the selection becomes null, which resets the settings through the null
            // transition.
            string fullPathToSavedFile = this.ConstellationFilesFolder + this.ConstellationFileName;
            ConstellationDataFile selectFile = this.ConstellationDataFiles.FirstOrDefault((ConstellationDataFile f) => { return f.FullPath == fullPathToSavedFile; });
            this.SelectedConstellationDataFile = selectFile;
        }

        private void BrowseConstellationDataLocationExecute()
        {
            // An empty or null result leaves the folder unchanged.
            string folder = this.fileDialogService.FolderBrowserDialog(this.ConstellationFilesFolder);

            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            this.ConstellationFilesFolder = folder;
        }

        private void BrowseReferenceFileLocationExecute()
        {
            // An empty or null result leaves the folder unchanged.
            string folder = this.fileDialogService.FolderBrowserDialog(this.ReferenceFilesFolder);

            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            this.ReferenceFilesFolder = folder;
        }

        /// <summary>
        /// Defaults can only be restored from a selected file.
        /// </summary>
        private bool DefaultReferenceFileSettingsCanExecute()
        {
            return this.SelectedConstellationDataFile != null;
        }

        private void DefaultReferenceFileSettingsExecute()
        {
            this.DefaultReferenceFileSettings();
        }

        /// <summary>
        /// Creation needs no run in progress, a selected file and a valid prefix. ReferenceFileName
        /// is not checked here, but it is "-" only when one of the last two fails.
        /// </summary>
        private bool CreateReferenceFileCanExecute()
        {
            if (this.IsGeneratingReferenceFile)
            {
                return false;
            }

            if (this.SelectedConstellationDataFile == null)
            {
                return false;
            }

            if (!this.IsReferenceFileNamePrefixValid)
            {
                return false;
            }

            return true;
        }

        private void CreateReferenceFileExecute()
        {
            // Checked on the UI thread before any work starts, so a missing source file or target
            // folder never starts a worker.
            if (!File.Exists(this.SelectedConstellationDataFile.FullPath))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("The constellation file {0} could not be found.", this.SelectedConstellationDataFile.FullPath);
                sb.AppendLine();
                sb.Append("Check that the file exists.");
                this.msgBoxService.ShowWarning("Constellation File Not Found", sb.ToString());
                return;
            }

            if (!Directory.Exists(this.ReferenceFilesFolder))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("The folder {0} could not be found.", this.ReferenceFilesFolder);
                sb.AppendLine();
                sb.Append("Check that the folder exists and has not been removed.");
                this.msgBoxService.ShowWarning("Reference Files Folder Not Found", sb.ToString());
                return;
            }

            bool overWriteExistingFile = true;

            // Asks only when the exact target name already exists in the folder. A No answer
            // leaves the old results untouched, because clearing happens after this point.
            if (File.Exists(this.ReferenceFilesFolder + this.ReferenceFileName))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0} already exists.", this.ReferenceFileName);
                sb.AppendLine();
                sb.Append("Do you wish to overwrite it?");
                overWriteExistingFile = this.msgBoxService.AskForYesNoConfirmation("Overwrite Reference File?", sb.ToString()).Value;
            }

            if (!overWriteExistingFile)
            {
                return;
            }

            // clear any Data from previous generations
            this.ScrambleSeed = null;
            this.TotalNumberofSymbols = null;
            this.MeasuredSymbols = null;
            // Captured by both lambdas. It stays null if GenerateReferenceFile throws, so in that
            // case only the exception message is shown.
            MatlabError matlabError = null;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (a, d) =>
            {
                // Set on the worker thread, which is why its setter posts the requery to the
                // dispatcher. This disables the create and close commands for the run.
                this.IsGeneratingReferenceFile = true;
                try
                {
                    // Do this as a blocking call on a background thread. The battle for business logic vs UI control.
                    matlabError = this.referenceFileGenerator.GenerateReferenceFile(this.SelectedConstellationDataFile, this.ReferenceFileName);
                }
                catch (Exception ex)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Failed to create the reference file");
                    sb.AppendLine();
                    sb.AppendFormat("Exception message: {0}", ex.Message);
                    sb.AppendLine();
                    sb.AppendLine("Please check the event log for further details.");
                    // Shows the exception message directly from the worker thread. The completion
                    // handler still clears the running flag afterwards.
                    this.msgBoxService.ShowError("Error Creating The Reference File", sb.ToString());
                }
            };

            worker.RunWorkerCompleted += (a, d) =>
            {
                // Posted first, so the running flag is cleared whether the run succeeded, threw or
                // returned an error code.
                this.uiDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => this.IsGeneratingReferenceFile = false));
                // A code of 0 counts as success. The seed and symbol results shown are the ones
                // delivered by generator events during the run.
                if (matlabError != null && matlabError.Code != 0)
                {
                    // Posted after the result updates the generator raised during DoWork, at the
                    // same priority, so the failed run's values are cleared last and do not
                    // remain.
                    this.uiDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            // clear all the fields for this reference file as it was not generated successfully.
                            this.ScrambleSeed = null;
                            this.TotalNumberofSymbols = null;
                            this.MeasuredSymbols = null;
                        }));
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Failed to create the reference file");
                    sb.AppendFormat("Error Code: {0}", matlabError.Code);
                    sb.AppendLine();
                    sb.AppendFormat("Error Message: {0}", matlabError.Message);
                    sb.AppendLine();
                    this.msgBoxService.ShowError("Error Creating The Reference File", sb.ToString());
                }
            };

            // Returns at once and keeps the window responsive. The outcome is reported by the
            // completion handler.
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Closing is allowed after a failed initialization, or once initialized with no run in
        /// progress. It stays disabled while the generator is uninitialized.
        /// </summary>
        private bool CloseCommandCanExecute()
        {
            return
                this.referenceFileGenerator.CurrentState == ReferenceFileGeneratorState.failedToInitialize ||
                (this.referenceFileGenerator.CurrentState == ReferenceFileGeneratorState.initialized && !this.IsGeneratingReferenceFile);
        }

        /// <summary>
        /// Does nothing when no close action has been assigned.
        /// </summary>
        private void CloseExecute()
        {
            if (this.CloseAction != null)
            {
                this.CloseAction();
            }
        }

        /// <summary>
        /// Binds each Execute and CanExecute pair; every command ignores its parameter. The code
        /// calls CommandManager.InvalidateRequerySuggested after state, data status and running
        /// flag changes so the CanExecute results are re-read.
        /// </summary>
        private void CreateCommands()
        {
            this.saveConstellationDataCommand = new DelegateCommand(
                param => this.SaveConstellationDataExecute(),
                canExecute => this.SaveConstellationDataCanExecute());

            this.browseConstellationDataLocationCommand = new DelegateCommand(
                param => this.BrowseConstellationDataLocationExecute(),
                canExecute => BrowseConstellationDataLocationCanExecute());

            this.browseReferenceFileLocationCommand = new DelegateCommand(
                param => this.BrowseReferenceFileLocationExecute(),
                canExecute => BrowseReferenceFileLocationCanExecute());

            this.defaultReferenceFileSettingsCommand = new DelegateCommand(
                param => this.DefaultReferenceFileSettingsExecute(),
                canExecute => this.DefaultReferenceFileSettingsCanExecute());

            this.createReferenceFileCommand = new DelegateCommand(
                param => this.CreateReferenceFileExecute(),
                canExecute => this.CreateReferenceFileCanExecute());

            this.closeCommand = new DelegateCommand(
                param => this.CloseExecute(),
                canExecute => this.CloseCommandCanExecute());
        }

        // Default file name prompt to these parameters if a constellation file exists
        // or these if there is none
        private void DefaultReferenceFileSettings()
        {
            // Example: a selected N file with bandwidth 40, MCS 5, LDPC and an empty PPDU format
            // gives 40, 5, LDPC and "MIXED". Each assignment that changes a value rebuilds the
            // reference file name.
            if (this.SelectedConstellationDataFile == null)
            {
                this.Bandwidth = 20;
                this.McsNumber = 0;
                this.Encoder = "BCC";
                this.PpduFormat = "MIXED";
            }
            else
            {
                this.Bandwidth = this.SelectedConstellationDataFile.Bandwidth;
                this.McsNumber = this.SelectedConstellationDataFile.McsNumber;
                this.Encoder = this.SelectedConstellationDataFile.EncoderType;
                this.PpduFormat = this.SelectedConstellationDataFile.PpduFormat;
                // Reads back through the getter, which returns empty for both null and empty, so
                // either case falls back to MIXED.
                if (string.IsNullOrEmpty(this.PpduFormat))
                {
                    this.PpduFormat = "MIXED";
                }
            }
        }

        /// <summary>
        /// Routes this object's own change notifications. A selection change may reset settings,
        /// reference name inputs rebuild ReferenceFileName, constellation prefix inputs rebuild
        /// ConstellationFileName, and the running flag re-announces CanUpdateSettings.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(this.SelectedConstellationDataFile):
                    this.UpdateForConstellationDataFileChange();
                    break;

                case nameof(this.ReferenceFileNamePrefix):
                case nameof(this.Bandwidth):
                case nameof(this.McsNumber):
                case nameof(this.Encoder):
                case nameof(this.PpduFormat):
                case nameof(this.NumberOfStreams):
                case nameof(this.ScrambleSeedType):
                // Included so that a prefix becoming valid again replaces "-" with a real name.
                case nameof(this.IsReferenceFileNamePrefixValid):
                    this.UpdateReferenceFileName();
                    break;

                case nameof(this.ConstellationFileNamePrefix):
                case nameof(this.IsConstellationFileNamePrefixValid):
                    this.UpdateConstellationFileName();
                    break;

                case nameof(this.IsGeneratingReferenceFile):
                    this.OnPropertyChanged(() => this.CanUpdateSettings);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Resets settings and re-announces the choice lists when the selection went to or from
        /// null or the standard changed. For example, moving from an N file to an AC file takes
        /// bandwidth, MCS, encoder and PPDU from the AC file. Moving between two AC files keeps the
        /// user's values.
        /// </summary>
        private void UpdateForConstellationDataFileChange()
        {
            // The null test short-circuits before Standard is read from the selected file.
            if (this.isReferenceFileInfoUpdateRequired ||
                this.selectedConstellationDataFile == null ||
                this.SelectedConstellationDataFile.Standard != this.oldWlanStandard)
            {
                this.OnPropertyChanged(() => this.BandwidthChoices);
                this.OnPropertyChanged(() => this.McsNumberChoices);
                this.DefaultReferenceFileSettings();
                // Called explicitly because the setters raise nothing when the new values equal
                // the old ones, yet the standard in the name may still have changed.
                this.UpdateReferenceFileName();

                this.OnPropertyChanged(() => this.IsPpduFormatSelectable);

                this.oldWlanStandard = this.SelectedConstellationDataFile == null ? "N" : this.SelectedConstellationDataFile.Standard;
            }
        }

        /// <summary>
        /// Example: prefix "C_MIMO_Ref", standard N, bandwidth 20, MCS 0, 2 streams, BCC, Mixed and
        /// fixed seed give "C_MIMO_Ref_N_BW20_MCS8_BCC_MM_SS2_F.mimo". An empty prefix drops the
        /// prefix and its underscore.
        /// </summary>
        private void UpdateReferenceFileName()
        {
            // if file name is invalid do not generate a name.
            if (!this.IsReferenceFileNamePrefixValid)
            {
                this.ReferenceFileName = InvalidFileNameIndicator;
                return;
            }

            // if no constellation file is selected do not generate a file name
            if (this.SelectedConstellationDataFile == null)
            {
                this.ReferenceFileName = InvalidFileNameIndicator;
                return;
            }

            string standard = this.SelectedConstellationDataFile.Standard;
            string fileNamePrefix = string.IsNullOrEmpty(this.ReferenceFileNamePrefix) ? string.Empty : string.Format("{0}_", this.ReferenceFileNamePrefix);
            // For N, the MCS in the name rises by 8 per extra stream: MCS 3 with 3 streams gives 3
            // + 8 * 2 = 19. Other standards use the MCS as set.
            string mcs = (standard == "N") ? ((this.McsNumber + (8 * (this.NumberOfStreams - 1))).ToString()) : this.McsNumber.ToString();
            string packetFormat;
            // AC names carry no PPDU part. For N, MIXED in any case gives MM_ and every other
            // value gives GF_.
            if (string.IsNullOrEmpty(this.PpduFormat) || standard == "AC")
            {
                packetFormat = string.Empty;
            }
            else
            {
                packetFormat = this.PpduFormat.ToUpper() == "MIXED" ? "MM_" : "GF_";
            }

            // The property shares its name with the enum type, so the enum member is reached by
            // its full namespace path. Anything other than fixed writes V.
            string scrambleSeedType = this.ScrambleSeedType == MT8870xApplet.SRW.Applet.ReferencFileGenerator.ScrambleSeedType.@fixed ? "F" : "V";
            this.ReferenceFileName = string.Format(
                "{0}{1}_BW{2}_MCS{3}_{4}_{5}SS{6}_{7}.mimo",
                fileNamePrefix,
                standard,
                this.Bandwidth.ToString(),
                mcs,
                this.Encoder,
                packetFormat,
                this.NumberOfStreams.ToString(),
                scrambleSeedType);
        }

        /// <summary>
        /// Empty means no prefix and is valid. Checks run in order and the first failure wins: "  "
        /// fails as whitespace, "a?b" on characters, " ab" on the leading space and "ab." on the
        /// trailing dot.
        /// </summary>
        private string ValidateFileNamePrefix(string prefix, out bool valid)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                valid = true;
                return null;
            }

            if (string.IsNullOrWhiteSpace(prefix))
            {
                valid = false;
                return "The prefix cannot consist only of whitespace.";
            }

            // Rejects the fixed set, the platform's invalid file name characters, control
            // characters and any byte below 32 after ASCII encoding. The message lists only
            // printable characters.
            if (InvalidFilenameChars.Any(x => prefix.Contains(x)) ||
                Path.GetInvalidFileNameChars().Any(x => prefix.Contains(x)) ||
                prefix.Any(x => char.IsControl(x)) ||
                Encoding.ASCII.GetBytes(prefix).Any(x => x < 32))
            {
                valid = false;
                return string.Format("The characters {0} are not permitted in the prefix.", GetPrinatbleInvalidFilenameChars());
            }

            if (prefix.StartsWith(" "))
            {
                valid = false;
                return "The prefix cannot start with a space.";
            }

            if (prefix.EndsWith("."))
            {
                valid = false;
                return "The prefix cannot end with a '.'";
            }

            valid = true;
            return null;
        }

        /// <summary>
        /// Mirrors generator changes onto the view model. Results and progress are posted to the UI
        /// dispatcher because they arrive during generation on the worker thread. The data status
        /// and failure branches run on whichever thread raised the event.
        /// </summary>
        private void ReferenceFileGeneratorPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // State and data names are matched as literal strings. The result cases use nameof
                // on this class's properties, so those properties must keep the generator's
                // property names.
                case "CurrentState":
                    switch (this.referenceFileGenerator.CurrentState)
                    {
                        case ReferenceFileGeneratorState.initialized:
                            // Posted to the dispatcher so the flag, the version text and the
                            // command requery all happen on the UI thread.
                            this.uiDispatcher.BeginInvoke((Action)(() =>
                            {
                                this.IsGeneratorValid = true;
                                this.OnPropertyChanged(() => this.RefDataGeneratorVersion);
                                CommandManager.InvalidateRequerySuggested();
                            }));
                            break;
                        case ReferenceFileGeneratorState.failedToInitialize:
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine("The reference file generator could not be created.");
                            sb.AppendLine();
                            sb.AppendLine("For detailed error information please refer to the CombiView event log in the Windows Event Viewer.");
                            this.msgBoxService.ShowError("Error Creating The Reference File Generator", sb.ToString());
                            // Closes the window after the error, so CloseAction must be assigned
                            // before the generator can report a failure.
                            this.CloseAction();
                            break;
                        case ReferenceFileGeneratorState.uninitialized:
                        default:
                            break;
                    }

                    break;

                // Either change can alter the suggested constellation name and whether saving is
                // allowed. Both rebuild the name, the message and the tooltip flag, then force a
                // command requery.
                case "ConstellationDataStatus":
                case "ConstellationDataHeader":
                    this.UpdateConstellationFileName();
                    this.UpdateConstellationDataStatusMessage();
                    this.OnPropertyChanged(() => this.IsSaveDataTooltipVisible);
                    CommandManager.InvalidateRequerySuggested();
                    break;

                case "ConstellationFiles":
                    // Replaces the list and reselects its first item, which drops any earlier
                    // selection.
                    this.UpdateConstellationFiles();
                    break;

                case nameof(this.ScrambleSeed):
                    this.uiDispatcher.BeginInvoke((Action)(() =>
                    {
                        if (this.referenceFileGenerator.ScrambleSeed == 0)
                        {
                            // clear the data if it has been set to NA.
                            this.ScrambleSeed = null;
                        }
                        else
                        {
                            this.ScrambleSeed = this.referenceFileGenerator.ScrambleSeed;
                        }
                    }));
                    break;

                case nameof(this.TotalNumberofSymbols):
                    this.uiDispatcher.BeginInvoke((Action)(() => this.TotalNumberofSymbols = this.referenceFileGenerator.TotalNumberofSymbols));
                    break;

                case nameof(this.MeasuredSymbols):
                    this.uiDispatcher.BeginInvoke((Action)(() => this.MeasuredSymbols = this.referenceFileGenerator.MeasuredSymbols));
                    break;

                case nameof(this.Progress):
                    // Ensure the progress bar is updated on the UI Thread
                    this.uiDispatcher.BeginInvoke((Action)(() => this.Progress = this.referenceFileGenerator.Progress));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Produces "-" unless the data is valid, the prefix is valid and a header is present.
        /// Example: prefix "Constellation_Data_", header N, bandwidth 20, MCS 5, LDPC, Greenfield,
        /// guard interval Short, payload 1000 and 10 packets give
        /// "Constellation_Data_N_BW20_MCS5_LDPC_GF_SGI_PL1000_PKT10.csv".
        /// </summary>
        private void UpdateConstellationFileName()
        {
            if (this.referenceFileGenerator.ConstellationDataStatus != ConstellationDataStatus.valid)
            {
                this.ConstellationFileName = InvalidFileNameIndicator;
                return;
            }

            if (!this.IsConstellationFileNamePrefixValid)
            {
                this.ConstellationFileName = InvalidFileNameIndicator;
                return;
            }

            if (this.referenceFileGenerator.ConstellationDataHeader == null)
            {
                this.ConstellationFileName = InvalidFileNameIndicator;
                return;
            }

            ConstellationDataHeader header = this.referenceFileGenerator.ConstellationDataHeader;
            string standard = header.Standard;
            // Unlike the reference name, no underscore is added after the prefix, which is why the
            // default prefix ends with one.
            string fileNamePrefix = string.IsNullOrEmpty(this.ConstellationFileNamePrefix) ? string.Empty : this.ConstellationFileNamePrefix;
            // Same PPDU rule as the reference name: AC or an empty format gives nothing, MIXED in
            // any case gives MM_ and any other value gives GF_.
            string packetFormat = (string.IsNullOrEmpty(header.PpduFormat) || standard == "AC") ? string.Empty : header.PpduFormat.ToUpper() == "MIXED" ? "MM_" : "GF_";
            // Only LONG in any case gives L; every other value gives S.
            string guardInterval = header.GuardInterval.ToUpper() == "LONG" ? "L" : "S";
            this.ConstellationFileName = string.Format(
                "{0}{1}_BW{2}_MCS{3}_{4}_{5}{6}GI_PL{7}_PKT{8}.csv",
                fileNamePrefix,
                standard,
                header.Bandwidth.ToString(),
                header.McsNumber.ToString(),
                header.EncoderType,
                packetFormat,
                guardInterval,
                header.PayloadLength.ToString(),
                header.NumberOfPackets.ToString());
        }

        /// <summary>
        /// The read-only wrapper views the generator's collection instead of copying it, so
        /// additions and removals there show through without a new wrapper.
        /// </summary>
        private void UpdateConstellationFiles()
        {
            this.ConstellationDataFiles = new ReadOnlyObservableCollection<ConstellationDataFile>(this.referenceFileGenerator.ConstellationFiles);
            // Selecting a file or null here runs the selection handler, which re-defaults settings
            // when the standard or null state changes.
            if (this.referenceFileGenerator.ConstellationFiles.Count > 0)
            {
                this.SelectedConstellationDataFile = this.referenceFileGenerator.ConstellationFiles[0];
            }
            else
            {
                this.SelectedConstellationDataFile = null;
            }
        }

        /// <summary>
        /// Maps each data status to the text shown beside the save action. Valid gives an empty
        /// message, and any status not listed falls back to the generic text.
        /// </summary>
        private void UpdateConstellationDataStatusMessage()
        {
            switch (this.referenceFileGenerator.ConstellationDataStatus)
            {
                case ConstellationDataStatus.valid:
                    this.ConstellationDataStatusMessage = string.Empty;
                    break;
                case ConstellationDataStatus.invalidNotASingleOfdmAutoIdSegment:
                    this.ConstellationDataStatusMessage = "A single WLAN SISO Auto-ID OFDM segment is required.";
                    break;
                case ConstellationDataStatus.invalidNotASingleOfdmAutoId320MHzSegment:
                    this.ConstellationDataStatusMessage = "A single WLAN SISO Auto-ID OFDM 320MHz segment is required.";
                    break;
                case ConstellationDataStatus.invalidMeasurementIsNotValid:
                    this.ConstellationDataStatusMessage = "A valid measurement is required.";
                    break;
                case ConstellationDataStatus.invalidStandardMustBe80211nOr80211acOr80211ax:
                    this.ConstellationDataStatusMessage = "Only constellation data from 802.11 N or AC waveforms can be used.";
                    break;
                case ConstellationDataStatus.invalidStandardMustBe80211nOr80211acOr80211be:
                    this.ConstellationDataStatusMessage = "Only constellation data from 802.11 N or BE waveforms can be used.";
                    break;
                case ConstellationDataStatus.invalidMcsNumberTooLargeFor80211n:
                    this.ConstellationDataStatusMessage = "The MCS number for 802.11 N cannot be greater than 7.";
                    break;
                case ConstellationDataStatus.invalidNumberOfSpatialStreamsFor80211ac:
                    this.ConstellationDataStatusMessage = "The number of spatial stream for 802.11 AC cannot be greater than 1.";
                    break;
                case ConstellationDataStatus.invalidNumberOfSpatialStreamsFor80211ax:
                    this.ConstellationDataStatusMessage = "The number of spatial stream for 802.11 AX cannot be greater than 1.";
                    break;
                case ConstellationDataStatus.invalidNumberOfSpatialStreamsFor80211be:
                    this.ConstellationDataStatusMessage = "The number of spatial stream for 802.11 BE cannot be greater than 1.";
                    break;
                case ConstellationDataStatus.invalid160MHzBandwidthNotAllowedFor80211ac:
                    this.ConstellationDataStatusMessage = "Constellation data from 802.11 AC at 160MHz cannot be used.";
                    break;
                case ConstellationDataStatus.invalid160MHzBandwidthNotAllowedFor80211ax:
                    this.ConstellationDataStatusMessage = "Constellation data from 802.11 AX at 160MHz cannot be used.";
                    break;
                case ConstellationDataStatus.invalid160MHzBandwidthNotAllowedFor80211be:
                    this.ConstellationDataStatusMessage = "Constellation data from 802.11 BE at 160MHz cannot be used.";
                    break;
                case ConstellationDataStatus.invalidTooFewPackets:
                    this.ConstellationDataStatusMessage = "2 or more captured packets are required to generate reference data.";
                    break;
                case ConstellationDataStatus.invalidNoFrequencyModulationMeasurement:
                    this.ConstellationDataStatusMessage = "At least one of the Frequency/Modulation Measurements must be turned on.";
                    break;
                case ConstellationDataStatus.invalidNotLongTrainingSequence:
                    this.ConstellationDataStatusMessage = "Channel Estimation mode must be set to Long Training Sequence.";
                    break;
                default:
                    this.ConstellationDataStatusMessage = "Cannot save the data.";
                    break;
            }
        }
    }
}
