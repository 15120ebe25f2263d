namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using Rendalor.SELNOVAN.CombiView.ErrorReporting;
    using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

    /// <summary>
    /// Provides an interface for displaying a collection of <see cref="ErrorReport"/>.
    /// </summary>
    public partial class ErrorReportDisplayWindow
    {
        /// <summary>
        /// UpdateErrorCounts in the constructor sets these counts.
        /// </summary>
        private static readonly DependencyProperty CriticalErrorCountProperty =
            DependencyProperty.Register("CriticalErrorCount", typeof(int), typeof(ErrorReportDisplayWindow), new PropertyMetadata(0));

        private static readonly DependencyProperty SeriousWarningCountProperty =
            DependencyProperty.Register("SeriousWarningCount", typeof(int), typeof(ErrorReportDisplayWindow), new PropertyMetadata(0));

        private static readonly DependencyProperty WarningCountProperty =
            DependencyProperty.Register("WarningCount", typeof(int), typeof(ErrorReportDisplayWindow), new PropertyMetadata(0));

        private static readonly DependencyProperty InformationCountProperty =
            DependencyProperty.Register("InformationCount", typeof(int), typeof(ErrorReportDisplayWindow), new PropertyMetadata(0));

        private IErrorReporter errorReporter;

        private ObservableCollection<ErrorListItem> errorListItems;

        private bool disposed;

        /// <summary>
        /// Order matters: the list and selection handler must exist before the first item is
        /// selected, and the collection subscription comes before the counts are first computed.
        /// </summary>
        public ErrorReportDisplayWindow(IErrorReporter errorReporter)
        {
            this.InitializeComponent();
            // Bindings inside the layout root resolve against this window, which is how the count
            // properties reach the view.
            this.layoutRoot.DataContext = this;

            this.Name = "ErrorReportDisplayWindow";

            this.errorReporter = errorReporter;

            // Create an ErrorListItem for each error report
            this.errorListItems = this.CreateErrorItems();
            // The list box shows this window's own copy of the reports; the handlers below keep it
            // in step with the reporter.
            this.reportsListBox.ItemsSource = this.errorListItems;

            // Track selection change events
            this.reportsListBox.SelectionChanged += this.ErrorSelectionChangedHandler;

            // If there is if least one error to display
            if (this.errorListItems.Count != 0)
            {
                // Select the first error report
                this.MakeSelectedItem(0);
            }
            else
            {
                // Otherwise just create a document with no errors
                this.reportScrollViewer.Document = CreateNoErrorsDocument();
            }

            // Listen to errors that come in whilst we are up
            ((INotifyCollectionChanged)this.errorReporter.ErrorReports).CollectionChanged +=
                this.HandleErrorReporterUpdates;

            // Update our error counts
            this.UpdateErrorCounts();

            // Update the clear reports visibility state
            this.InitializeClearErrorReportsButton();
        }

        private int CriticalErrorCount
        {
            get
            {
                return (int)this.GetValue(CriticalErrorCountProperty);
            }

            set
            {
                this.SetValue(CriticalErrorCountProperty, value);
            }
        }

        private int SeriousWarningCount
        {
            get
            {
                return (int)this.GetValue(SeriousWarningCountProperty);
            }

            set
            {
                this.SetValue(SeriousWarningCountProperty, value);
            }
        }

        private int WarningCount
        {
            get
            {
                return (int)this.GetValue(WarningCountProperty);
            }

            set
            {
                this.SetValue(WarningCountProperty, value);
            }
        }

        private int InformationCount
        {
            get
            {
                return (int)this.GetValue(InformationCountProperty);
            }

            set
            {
                this.SetValue(InformationCountProperty, value);
            }
        }

        /// <summary>
        /// Idempotent: a second call returns at once, so the handlers are never unsubscribed twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            // The base is disposed before the handlers are removed, so they stay attached until
            // after the base cleanup.
            base.Dispose(disposing);

            // Stop tracking collection changes for the error reporter
            this.reportsListBox.SelectionChanged -= this.ErrorSelectionChangedHandler;

            // Stop handling current error reports
            ((INotifyCollectionChanged)this.errorReporter.ErrorReports).CollectionChanged -=
                this.HandleErrorReporterUpdates;

            this.disposed = true;
        }

        /// <summary>
        /// A new document is built on every call, so each viewer gets its own instance.
        /// </summary>
        private static FlowDocument CreateNoErrorsDocument()
        {
            // We want an empty document with a single paragraph that says "No errors"
            Run content = new Run("No errors.");

            Paragraph paragraph = new Paragraph(content)
            {
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(5)
            };

            FlowDocument doc = new FlowDocument(paragraph)
            {
                Background = Brushes.White
            };

            return doc;
        }

        private ObservableCollection<ErrorListItem> CreateErrorItems()
        {
            ObservableCollection<ErrorListItem> collection = new ObservableCollection<ErrorListItem>();

            foreach (IErrorReport report in this.errorReporter.ErrorReports)
            {
                collection.Add(new ErrorListItem(report));
            }

            return collection;
        }

        /// <summary>
        /// Does nothing on an empty list; otherwise the index must lie inside the list or the
        /// indexer throws.
        /// </summary>
        private void MakeSelectedItem(int index)
        {
            if (this.errorListItems.Count == 0)
            {
                return;
            }

            ErrorListItem item = this.errorListItems[index];
            item.IsSelected = true;

            // Setting SelectedItem raises SelectionChanged, which displays the item's document.
            this.reportsListBox.SelectedItem = item;
        }

        private void InitializeClearErrorReportsButton()
        {
            // Set the initial visibility, it is impossible to CanClearErrorReports modal during the display of this dialog
            this.clearErrorReportsButton.Visibility =
                (this.errorReporter.CanClearErrorReports) ? Visibility.Visible : Visibility.Collapsed;

            // Reuses whatever command the button is bound to, so execution and enabling of
            // clearing are handled by this window.
            CommandBinding clearReportsCommandBinding = new CommandBinding(this.clearErrorReportsButton.Command);
            clearReportsCommandBinding.Executed += this.ClearErrorReportsExecuted;
            clearReportsCommandBinding.CanExecute += this.ClearErrorReportsCanExecute;
            this.CommandBindings.Add(clearReportsCommandBinding);
        }

        private void ErrorSelectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            // If there is an added item (generally there will always be one)
            if (e.AddedItems.Count != 0)
            {
                // Select it
                ErrorListItem item = (ErrorListItem)e.AddedItems[0];
                item.IsSelected = true;
                
                // Display it
                this.reportScrollViewer.Document = new ErrorReportDocument(item.ErrorReport);
            }

            // If there is an removed item (generally there is only one, the previously selected item) (if there are multiple this could get ugly)
            if (e.RemovedItems.Count != 0)
            {
                // Deselect it
                ErrorListItem item = (ErrorListItem)e.RemovedItems[0];
                item.IsSelected = false;
            }
        }

        private void HandleErrorReporterUpdates(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Reporter notifications may arrive off the UI thread; Invoke blocks the caller until
            // the list is updated.
            this.Dispatcher.Invoke(
                new Action(() =>
                    {
                        // Every branch ends by recomputing the counts from the reporter, not from
                        // the local list.
                        switch (e.Action)
                        {
                            case NotifyCollectionChangedAction.Add:
                                {
                                    // All new items will be added at the same point (they are not coalesced automatically)
                                    int currentIndex = e.NewStartingIndex;

                                    foreach (IErrorReport errorReport in e.NewItems)
                                    {
                                        this.errorListItems.Insert(
                                            currentIndex, new ErrorListItem(errorReport));
                                    }

                                    // Keeps the current selection index; when nothing is selected
                                    // the first item is picked.
                                    int selectedIndex = this.reportsListBox.SelectedIndex;

                                    // if there is already a selected item, don't mess with it
                                    if (selectedIndex == -1)
                                    {
                                        // Otherwise select the first
                                        selectedIndex = 0;
                                    }

                                    this.MakeSelectedItem(selectedIndex);
                                }

                                break;
                            case NotifyCollectionChangedAction.Remove:
                                {
                                    // Captured before removal so the position of the selection can
                                    // be adjusted afterwards.
                                    ErrorListItem oldSelectedItem = this.reportsListBox.SelectedItem as ErrorListItem;
                                    int index = this.errorListItems.IndexOf(oldSelectedItem);

                                    bool removedSelected = false;

                                    // We will have to remove a certain number of items, we need to track which error reports have been removed
                                    foreach (IErrorReport errorReport in e.OldItems)
                                    {
                                        // Items are matched by report reference; reports with no
                                        // list item are skipped.
                                        ErrorListItem item =
                                            this.errorListItems.FirstOrDefault(
                                                x => x.ErrorReport == errorReport);

                                        if (item != null)
                                        {
                                            // Another item removed at or before the kept place (the
                                            // selection, or the item before it once the selection is
                                            // gone) moves that place up by one.
                                            if (item != oldSelectedItem && this.errorListItems.IndexOf(item) <= index)
                                            {
                                                index--;
                                            }

                                            this.errorListItems.Remove(item);

                                            // If we are removing the current selection
                                            if (item == oldSelectedItem)
                                            {
                                                // The selection moves to the item before the removed
                                                // one; from the first position it becomes -1 and is
                                                // clamped to 0 below.
                                                index--;
                                                removedSelected = true;
                                            }
                                        }
                                    }

                                    if (this.errorListItems.Count > 0)
                                    {
                                        // If index is less than zero, it means that the user has deleted their currently selected item from the
                                        // start of the list of items, decide to pick the first
                                        if (index < 0)
                                        {
                                            index = 0;
                                        }

                                        this.MakeSelectedItem(index);

                                        // Only rebuilt when the selection was removed, as an
                                        // unchanged selection already shows its document.
                                        if (removedSelected)
                                        {
                                            // Display the new selected item
                                            oldSelectedItem = this.reportsListBox.SelectedItem as ErrorListItem;
                                            this.reportScrollViewer.Document = new ErrorReportDocument(oldSelectedItem.ErrorReport);
                                        }
                                    }
                                    else
                                    {
                                        // No more error reports, display no errors
                                        this.reportScrollViewer.Document = CreateNoErrorsDocument();
                                    }
                                }

                                break;
                            // A reset drops every item at once; counts are then recomputed from
                            // the reporter.
                            case NotifyCollectionChangedAction.Reset:
                                this.errorListItems.Clear();

                                // No more error reports, display no errors
                                this.reportScrollViewer.Document = CreateNoErrorsDocument();
                                break;
                            default:
                                // Move and Replace are not handled, so such notifications throw on
                                // the UI thread.
                                throw new NotImplementedException();
                        }

                        this.UpdateErrorCounts();
                    }),
                null);
        }

        private void UpdateErrorCounts()
        {
            this.CriticalErrorCount = this.GetErrorLevelCount(ErrorReportLevel.CriticalError);
            this.SeriousWarningCount = this.GetErrorLevelCount(ErrorReportLevel.SeriousWarning);
            this.WarningCount = this.GetErrorLevelCount(ErrorReportLevel.Warning);
            this.InformationCount = this.GetErrorLevelCount(ErrorReportLevel.Information);
        }

        private int GetErrorLevelCount(ErrorReportLevel level)
        {
            // Walks the reporter's whole list for each level, so one count refresh is four passes.
            return this.errorReporter.ErrorReports.Where(x => x.Level == level).Count();
        }

        private void ClearErrorReportsExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.errorReporter.ClearReports();
        }

        private void ClearErrorReportsCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled when clearing is not allowed or when there is nothing to clear.
            e.CanExecute = this.errorReporter.CanClearErrorReports && this.errorReporter.ErrorReports.Count != 0;
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "This is called via XAML")]
        private void CloseButtonHandler(object sender, RoutedEventArgs e)
        {
            // Wired to the close button's Click event from the markup.
            this.Close();
        }
    }
}
