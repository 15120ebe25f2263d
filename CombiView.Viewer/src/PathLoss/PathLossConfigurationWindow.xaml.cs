/*
 * Hosts a path loss table editor and keeps it in step with a path loss configuration model, whose
 * selected table, commands and tables collection drive the window. Changing the table in the combo
 * box writes the new name to the model, and the model's change notification swaps the editor's
 * table. Before the selection changes or the window closes, unsaved edits are transferred,
 * restored or kept, as the user chooses. File loads and saves go through file dialogs that
 * remember the last folder, which is read from the registry at construction and written back on
 * closing.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;
using Microsoft.Win32;

namespace Rendalor.SELNOVAN.CombiView.Viewer.PathLoss
{
    /// <summary>
    /// Presents the path loss configuration, and performs the path loss file operations.
    /// </summary>
    public partial class PathLossConfigurationWindow : Window
    {
        /// <summary>
        /// The folder used by the load and save dialogs is stored under this key, so it carries
        /// over between sessions; the default is the shared Documents folder.
        /// </summary>
        private static readonly string PathLossFolderKeyPath = @"HKEY_CURRENT_USER\Software\Rendalor\CombiView";
        private static readonly string PathLossFolderKeyName = "PathLossFolder";
        private static readonly string DefaultPathLossFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

        private IPathLossConfiguration pathLossConfiguration;
        private PathLossEditor editor;
        private DelegateCommand loadTableFromFileCommand;
        private DelegateCommand saveTableToFileCommand;
        /// <summary>
        /// Set while the combo box is being moved back to its previous item after the user cancels,
        /// so that the SelectionChanged event this causes is skipped.
        /// </summary>
        private bool tableSelectionChangeCancelled;
        /// <summary>
        /// Starts as the folder from the registry, or empty if that folder no longer exists, and is
        /// updated to the folder of each file the user picks.
        /// </summary>
        private string pathLossFolder;

        /// <summary>
        /// Creates a new instance of a <c>PathLossConfigurationWindow</c>.
        /// </summary>
        public PathLossConfigurationWindow(IPathLossConfiguration pathLossConfiguration)
        {
            this.InitializeComponent();
            this.SizeChanged += new SizeChangedEventHandler(WindowResizedHandler);

            this.pathLossConfiguration = pathLossConfiguration;
            // These subscriptions are removed again in WindowClosingHandler, so the model does not
            // keep calling into a closed window.
            this.pathLossConfiguration.PropertyChanged += new PropertyChangedEventHandler(PathLossConfigurationPropertyChangedHandler);
            this.pathLossConfiguration.TablesCollectionChanged += new NotifyCollectionChangedEventHandler(TablesCollectionChangedHandler);
            this.DataContext = this.pathLossConfiguration;

            // These window-level commands wrap the configuration's own commands with file dialogs
            // and prompts; save can run only while the selected table has no invalid data.
            this.loadTableFromFileCommand = new DelegateCommand(LoadTableFromFileCommandHandler);
            this.saveTableToFileCommand = new DelegateCommand(SaveTableToFileCommandHandler, SaveTableToFileCommandCanExecute);

            // obtain folder for load/save of path loss files:
            this.pathLossFolder = (string)Registry.GetValue(PathLossFolderKeyPath, PathLossFolderKeyName, DefaultPathLossFolderPath);
            // An empty string leaves the dialogs to choose their own starting folder, and
            // Directory.Exists fails for it on closing, so it is never written back.
            if (!Directory.Exists(this.pathLossFolder))
            {
                this.pathLossFolder = string.Empty;
            }

            this.ConfigureButtonBindings();
            // The combo box has to be filled before the editor is created, and its handler is
            // attached only after the first selection is set, so that setting it does not raise a
            // prompt.
            this.InitialiseTableSelectionComboBox();

            // IndexOfSelectedTable must be a valid index into Tables here, or this throws.
            IPathLossTable selectedTable = this.pathLossConfiguration.Tables[this.pathLossConfiguration.IndexOfSelectedTable];
            this.editor = new PathLossEditor(selectedTable);
            this.editorHome.Children.Add(this.editor);
            this.editor.RequestTransferTable += new EventHandler(RequestTransferTableHandler);

            this.tableSelectionChangeCancelled = false;
        }

        /// <summary>
        /// Gets the load table from file command.
        /// </summary>
        public ICommand LoadTableFromFileCommand
        {
            get { return this.loadTableFromFileCommand; }
        }

        /// <summary>
        /// Gets the save table to file command.
        /// </summary>
        public ICommand SaveTableToFileCommand
        {
            get { return this.saveTableToFileCommand; }
        }

        private void InitialiseTableSelectionComboBox()
        {
            this.tableSelectionComboBox.ItemsSource = this.pathLossConfiguration.Tables;
            IPathLossTable selectedTable = this.pathLossConfiguration.Tables[this.pathLossConfiguration.IndexOfSelectedTable];
            this.tableSelectionComboBox.SelectedItem = selectedTable;
            // Attached after SelectedItem is set, so the first selection does not run the handler.
            this.tableSelectionComboBox.SelectionChanged += TableSelectionChangedHandler;
        }

        private void ConfigureButtonBindings()
        {
            this.BindButtonVisibility(this.loadFromFileButton, "LoadTableFromFileCommand");
            this.BindButtonVisibility(this.saveToFileButton, "SaveTableToFileCommand");
        }

        private void BindButtonVisibility(Button button, string commandPropertyName)
        {
            // The binding source is the configuration, not this window, so each button's
            // Visibility follows the configuration's command property of that name through the
            // converter. The window's own commands of the same name do the work when the button is
            // clicked.
            Binding visibilityBinding = new Binding(commandPropertyName);
            visibilityBinding.Source = this.pathLossConfiguration;
            visibilityBinding.Mode = BindingMode.OneWay;
            visibilityBinding.Converter = VisibilityOnExistenceConverter.Instance;
            button.SetBinding(UIElement.VisibilityProperty, visibilityBinding);
        }

        private void TableSelectionChangedHandler(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips changes that have nothing on one side, such as the list first being filled,
            // since there is no previous table to protect.
            if (e.RemovedItems.Count == 0 || e.AddedItems.Count == 0)
            {
                return;
            }

            // don't bother user with "are you sure" if simply returning to original selection
            if (!this.tableSelectionChangeCancelled && !ActionShouldProceed())
            {
                this.tableSelectionChangeCancelled = true;
                this.tableSelectionComboBox.SelectedItem = e.RemovedItems[0];
                return;
            }
            else if (this.tableSelectionChangeCancelled)
            {
                this.tableSelectionChangeCancelled = false;
                return;
            }

            IPathLossTable selectedTable = e.AddedItems[0] as IPathLossTable;
            // The model is keyed by table name. Its PropertyChanged for SelectedTableIdentity is
            // what loads the table into the editor.
            this.pathLossConfiguration.SelectedTableIdentity = selectedTable.Name;

            // Note, the table is changed from within the PropertyChangedHandler (below) in response to the table selection
            // being changed in the model (in response to the previous line).  If the combobox isn't changed then the selected
            // table will not be updated in the editor.
        }

        private void RequestTransferTableHandler(object sender, EventArgs e)
        {
            // The editor asks for a transfer through this event, and the request fails loudly when
            // the configuration has no transfer command.
            if (this.pathLossConfiguration.TransferSelectedTableCommand == null)
            {
                throw new InvalidOperationException("The path loss configuration has not implemented a save command.");
            }

            this.pathLossConfiguration.TransferSelectedTableCommand.Execute(null);
        }

        /// <summary>
        /// Returns true when the current table may be left. A table with no edits passes with no
        /// prompt. Otherwise, for an invalid table the user gets OK/Cancel, and for a valid table
        /// Yes/No/Cancel. Cancel returns false. Yes transfers the table to the instrument. No or OK
        /// restores the table, dropping the edits, and then true is returned.
        /// </summary>
        private bool ActionShouldProceed()
        {
            if (editor.TableIsDirty)
            {
                string message = string.Format("Table {0} has been changed.", editor.TableName);
                string question;
                string warning;
                string caption;
                MessageBoxButton buttons;

                if (editor.TableIsInvalid)
                {
                    question = "Do you want to Continue?";
                    warning = "Note: Selecting 'OK' will lose any changes made to the table.";
                    caption = "Continue?";
                    buttons = MessageBoxButton.OKCancel;
                }
                else
                {
                    question = "Do you want to transfer it to the instrument?";
                    warning = "Note: Selecting 'No' will lose any changes made to the table.";
                    caption = "Transfer Table?";
                    buttons = MessageBoxButton.YesNoCancel;
                }

                StringBuilder builder = new StringBuilder();
                builder.AppendLine(message);
                builder.AppendLine();
                builder.AppendLine(question);
                builder.AppendLine();
                builder.AppendLine(warning);
                MessageBoxResult result = MessageBox.Show(builder.ToString(), caption, buttons, MessageBoxImage.Question);

                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }

                // OK from the invalid-table prompt also reaches the else branch, so it restores
                // the table rather than transferring it.
                if (result == MessageBoxResult.Yes)
                {
                    this.pathLossConfiguration.TransferSelectedTableCommand.Execute(null);
                }
                else
                {
                    this.pathLossConfiguration.RestoreSelectedTableCommand.Execute(null);
                }
            }

            return true;
        }

        private void PathLossConfigurationPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTableIdentity")
            {
                // Runs both when the selection comes from the combo box and when the model changes
                // it by itself; in both cases the editor and combo box are brought into line with
                // the model.
                IPathLossTable selectedTable = this.pathLossConfiguration.Tables[this.pathLossConfiguration.IndexOfSelectedTable];
                Cursor originalCursor = this.Cursor;

                // the actions in this delegate have to be completed before the editor can be wound back to the valid settings
                // the wait cursor is used to indicate to the user that the operation is being processed
                this.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action(() => { this.Cursor = System.Windows.Input.Cursors.Wait; }));

                editor.ChangeTable(selectedTable);

                this.Cursor = originalCursor;

                // Keeps the combo box in line when the model changed the selection. If the item is
                // already selected, this raises no SelectionChanged.
                this.tableSelectionComboBox.SelectedItem = selectedTable;
            }
        }

        private void TablesCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
            }
        }

        /// <summary>
        /// Picks the file first, then asks before overwriting edited data. Answering No, or
        /// cancelling the dialog, leaves the table unchanged.
        /// </summary>
        private void LoadTableFromFileCommandHandler(object parameter)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            string dialogTitle = "Load Path Loss Data";
            string filename = this.GetPathTableFilename(dialogTitle, dialog);
            if (filename == null)
            {
                return;
            }

            if (editor.TableIsDirty)
            {
                string message = string.Format("Table {0} has been changed.", editor.TableName);
                string warning = "Do you wish to overwrite it?";
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(message);
                builder.AppendLine();
                builder.AppendLine(warning);
                MessageBoxResult result = MessageBox.Show(builder.ToString(), "Overwrite Table?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No)
                {
                    return;
                }
            }

            // Only IOException is shown to the user as a warning; any other exception from the
            // load goes up to the caller.
            try
            {
                this.pathLossConfiguration.LoadTableFromFileCommand.Execute(filename);
            }
            catch (IOException exception)
            {
                MessageBox.Show(exception.Message, dialogTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void SaveTableToFileCommandHandler(object parameter)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            string dialogTitle = "Save Path Loss Data";
            string filename = this.GetPathTableFilename(dialogTitle, dialog);

            if (filename == null)
            {
                return;
            }

            try
            {
                this.pathLossConfiguration.SaveTableToFileCommand.Execute(filename);
            }
            catch (IOException exception)
            {
                MessageBox.Show(exception.Message, dialogTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Reads the model's current table, not the editor's, so the save button is disabled while
        /// that table holds invalid data.
        /// </summary>
        private bool SaveTableToFileCommandCanExecute(object parameter)
        {
            IPathLossTable selectedTable = this.pathLossConfiguration.Tables[this.pathLossConfiguration.IndexOfSelectedTable];
            return !selectedTable.HasInvalidData;
        }

        /// <summary>
        /// Returns the chosen full path, or null if the dialog is cancelled. The suggested name is
        /// "PathLossTable_" plus the selected table's name.
        /// </summary>
        private string GetPathTableFilename(string dialogTitle, FileDialog dialog)
        {
            dialog.Title = dialogTitle;
            dialog.FileName = "PathLossTable_" + this.pathLossConfiguration.SelectedTableIdentity;
            // With an extension such as "csv", the filter becomes "Path loss data
            // (*.csv)|*.csv|All Files (*.*)|*.*". An empty extension, or one ending in "*", offers
            // all files only.
            if (string.IsNullOrEmpty(this.pathLossConfiguration.DefaultFileExtension) || this.pathLossConfiguration.DefaultFileExtension.EndsWith("*"))
            {
                dialog.DefaultExt = "*";
                dialog.Filter = "All Files (*.*)|*.*";
            }
            else
            {
                dialog.DefaultExt = this.pathLossConfiguration.DefaultFileExtension;
                dialog.Filter = string.Format("Path loss data (*.{0})|*.{0}|All Files (*.*)|*.*", dialog.DefaultExt);
            }

            dialog.InitialDirectory = this.pathLossFolder;

            bool continueDisplayingDialog = true;
            string filename = null;

            while (continueDisplayingDialog)
            {
                // show the dialog box
                bool? dialogResult = dialog.ShowDialog();
                if (dialogResult == false)
                {
                    break;
                }

                // An empty name after a confirmed dialog is reported, and the dialog opens again
                // instead of returning.
                if (string.IsNullOrEmpty(dialog.FileName))
                {
                    // display error
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine("Cannot save the results data.");
                    builder.AppendLine("This may be because  specified path, file name, or both are too long. " +
                        "The fully qualified file name must be less than 260 characters, and the directory name must be less than 248 characters.");

                    MessageBox.Show(builder.ToString(), dialogTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    continue;
                }

                filename = dialog.FileName;

                // Remembers the chosen file's folder for the next dialog and for the registry on
                // closing.
                this.pathLossFolder = Directory.GetParent(filename).FullName;

                // break out of while loop
                continueDisplayingDialog = false;
            }

            return filename;
        }

        /// <summary>
        /// Cancelling the prompt in ActionShouldProceed cancels the close. Otherwise the editor is
        /// closed and the event handlers are removed. The dialog folder is saved only if it still
        /// exists, and the button bindings are cleared.
        /// </summary>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            if (!ActionShouldProceed())
            {
                e.Cancel = true;
                return;
            }

            editor.Close();

            this.SizeChanged -= new SizeChangedEventHandler(WindowResizedHandler);
            this.pathLossConfiguration.PropertyChanged -= new PropertyChangedEventHandler(PathLossConfigurationPropertyChangedHandler);
            this.pathLossConfiguration.TablesCollectionChanged -= new NotifyCollectionChangedEventHandler(TablesCollectionChangedHandler);
            this.editor.RequestTransferTable -= new EventHandler(RequestTransferTableHandler);

            if (Directory.Exists(this.pathLossFolder))
            {
                Registry.SetValue(PathLossFolderKeyPath, PathLossFolderKeyName, this.pathLossFolder, RegistryValueKind.String);
            }

            BindingOperations.ClearAllBindings(this.loadFromFileButton);
            BindingOperations.ClearAllBindings(this.saveToFileButton);
        }

        // Done button
        private void DoneButtonClickHandler(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Centers the path loss configuration window to its owner.
        /// The Left and Top coordinates are calculated by obtaining the middle-coordinates of the owner window (Starting 
        /// coordinate plus half of the owner window's dimension). The top-left coordinate of the path loss configuration 
        /// window is going to be the owner's middle-coordinates minus half of the current window's dimension.
        /// </summary>
        private void WindowResizedHandler(object sender, RoutedEventArgs e)
        {
            // For example, an owner at Left 100 with Width 800 and a window 400 wide gives Left =
            // 100 + (800 - 400) / 2 = 300. This runs on every size change, so the window stays
            // centred as it grows or shrinks.
            this.Left = this.Owner.Left + ((this.Owner.Width - this.ActualWidth) / 2);
            this.Top = this.Owner.Top + ((this.Owner.Height - this.ActualHeight) / 2);
        }
    }
}
