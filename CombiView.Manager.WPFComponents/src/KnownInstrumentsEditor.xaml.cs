using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.Interfaces;


namespace Rendalor.SELNOVAN.CombiView.Manager.WPFComponents
{
    /// <summary>
    /// Interaction logic for KnownInstrumentsEditor.xaml
    /// </summary>
    public partial class KnownInstrumentsEditor : Window, INotifyPropertyChanged
    {
        // ***** Public Members *****
        public KnownInstrumentsEditor(ObservableCollection<IKnownInstrument> knownInstruments)
        {
            // Init component.
            this.InitializeComponent();

            // The ViewModel for this WPF View is simply just the view itself.
            this.DataContext = this;

            // Setup the list of instruments.
            this.knownInstruments = knownInstruments;

            // Select the first instrument (if any) in the list.
            if (this.knownInstruments.Count > 0)
            {
                this.SelectedInstrument = this.knownInstruments[0];
            }

            // Create commands.
            this.okayCommand = new DelegateCommand(this.OkayCommandExecute);
            // Okay and Cancel set DialogResult, which WPF allows only on a window shown with
            // ShowDialog. Setting it also closes such a window.
            this.cancelCommand = new DelegateCommand(this.CancelCommandExecute);
            this.addCommand = new DelegateCommand(this.AddCommandExecute);
            // RemoveCommandExecute and RemoveCommandCanExecute take no parameter, so they are
            // wrapped to fit DelegateCommand's object-parameter callbacks.
            this.removeCommand =
                new DelegateCommand(delegate(object param) { this.RemoveCommandExecute(); },
                                    delegate(object canExecute) { return this.RemoveCommandCanExecute(); });
        }

        /// <summary>
        /// The empty handler means PropertyChanged is never null, so OnPropertyChanged can raise it
        /// without a check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };
        public ICommand OkayCommand
        {
            get
            {
                return this.okayCommand;
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }
        }
        public ICommand AddCommand
        {
            get
            {
                return this.addCommand;
            }
        }
        public ICommand RemoveCommand
        {
            get
            {
                return this.removeCommand;
            }
        }
        /// <summary>
        /// This is the caller's collection, not a copy, so Add and Remove change it straight away
        /// whether the user later confirms or cancels.
        /// </summary>
        public ObservableCollection<IKnownInstrument> KnownInstruments
        {
            get
            {
                return this.knownInstruments;
            }
        }
        public IKnownInstrument SelectedInstrument
        {
            get
            {
                return this.selectedInstrument;
            }
            set
            {
                // The equality check stops a repeat notification when the ListView's two-way
                // SelectedItem binding writes back the value it just received.
                if (value != this.selectedInstrument)
                {
                    this.selectedInstrument = value;
                    this.OnPropertyChanged("SelectedInstrument");
                }
            }
        }

        // ***** Okay Command *****
        // Callback for executing the Okay command.
        private void OkayCommandExecute(object parameter)
        {
            // Set the DialogResult, which will make the calling caller think
            // of this dialog in terms of DialogResult.OK.
            this.DialogResult = true;

            // Close
            this.Close();
        }

        // ***** Cancel Command *****
        // Callback for executing the Cancel command.
        private void CancelCommandExecute(object parameter)
        {
            // Set the DialogResult, which will make the calling caller think
            // of this dialog in terms of DialogResult.Cancel.
            this.DialogResult = false;

            // Close
            this.Close();
        }

        // ***** Add Command *****
        // Callback for executing the Add command.
        private void AddCommandExecute(object parameter)
        {
            AddKnownInstrumentDialog dialog = new AddKnownInstrumentDialog(this.KnownInstruments);
            // Setting the owner keeps the add dialog in front of this editor while it is open.
            dialog.Owner = this;
            if (dialog.ShowDialog() == false)
            {
                // Cancelled or something else.
                return;
            }

            // Get what was added.
            IKnownInstrument instrument = dialog.NewKnownInstrument;

            // Add the instrument to the list.
            this.knownInstruments.Add(instrument);

            // Select the new instrument.
            this.SelectedInstrument = instrument;

            // Ensure the newly selected instrument is bought into view.
            this.HighlightAndBringIntoViewSelectedInstrument();
        }

        // ***** Remove Command *****
        // Callback for executing the Remove command.
        private void RemoveCommandExecute()
        {
            // Removal keeps the selection at the same position. For example, with 3 items,
            // removing index 1 selects the item that moves into index 1, while removing index 2
            // leaves Count at 2 and selects the new last item at index 1.
            if ((this.SelectedInstrument != null))
            {
                // Get the index of the selected page.
                int currentIndex = this.knownInstruments.IndexOf(this.SelectedInstrument);

                // Remove the current instrument.
                this.knownInstruments.RemoveAt(currentIndex);

                // Handle how to pick a new selected instrument.
                if (this.knownInstruments.Count == 0)
                {
                    // No instruments because the last one was just removed. Just set the Selected
                    // instrument to null.
                    this.SelectedInstrument = null;
                    // Returning here skips the highlight step, since with an empty list there is
                    // nothing to select or scroll to.
                    return;
                }
                else if (currentIndex < this.knownInstruments.Count)
                {
                    // Set the selection to the instrument at the same index.
                    this.SelectedInstrument = this.knownInstruments[currentIndex];
                }
                else
                {
                    // Set the selection to the last instrument.
                    this.SelectedInstrument = this.knownInstruments[this.knownInstruments.Count - 1];
                }

                // Ensure the newly selected instrument is bought into view.
                this.HighlightAndBringIntoViewSelectedInstrument();
            }
        }

        // Ensures the selected instrument is both highlighted and bought into view.
        private void HighlightAndBringIntoViewSelectedInstrument()
        {
            // Get the index of the new selection.
            int selectedIndex = this.knownInstruments.IndexOf(this.SelectedInstrument);

            // Highlight the item in the list.
            this.instrumentsListView.SelectedIndex = selectedIndex;

            // Scroll it into view.
            this.instrumentsListView.ScrollIntoView(this.SelectedInstrument);
        }

        // ***** Remove Command *****
        // Callback for determining if it is valid to execute Remove command.
        private bool RemoveCommandCanExecute()
        {
            // This is enabled whenever the list is non-empty, even with nothing selected.
            // RemoveCommandExecute then does nothing because of its own null check.
            return (this.knownInstruments.Count > 0);
        }

        // ***** General *****
        // Raise event notifying View that a property has changed.
        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        // ***** Private Members *****
        // Commands
        private DelegateCommand okayCommand;
        private DelegateCommand cancelCommand;
        private DelegateCommand addCommand;
        private DelegateCommand removeCommand;
        // Property variables.
        private ObservableCollection<IKnownInstrument> knownInstruments;
        private IKnownInstrument selectedInstrument;
    }
}
