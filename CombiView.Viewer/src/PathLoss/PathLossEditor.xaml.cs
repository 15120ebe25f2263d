/*
 * Shows one IPathLossTable as a header row and one TableRow per entry, and lets the user select a
 * row, add a default entry, delete the selected entry and request a transfer. All edits go through
 * the table. The editor follows the table's EntriesCollectionChanged and TableEntryChanged events,
 * rebuilding every row when entries are added or deleted, marking the table dirty, and updating
 * the Add, Delete and Transfer buttons. ChangeTable subscribes and Close unsubscribes, so Close
 * must be called when the editor is discarded.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.Viewer.PathLoss
{
    /// <summary>
    /// Edits the entries of one path loss table: a row per frequency with the losses of each port, entries added and
    /// deleted, and the edited table handed on for transfer to the instrument.
    /// </summary>
    public partial class PathLossEditor : UserControl
    {
        private IPathLossTable table;
        private TableRow selectedRow;

        public PathLossEditor(IPathLossTable table)
        {
            this.InitializeComponent();
            this.ChangeTable(table);
        }

        /// <summary>
        /// Raised when the user asks for the edited table to be transferred to the instrument.
        /// </summary>
        public event EventHandler RequestTransferTable = (s, e) => { };

        /// <summary>
        /// True once an entry has been added, deleted or changed since the table was loaded or transferred.
        /// </summary>
        public bool TableIsDirty { get; private set; }

        public bool TableIsInvalid
        {
            get { return this.table.HasInvalidData; }
        }

        public string TableName
        {
            get { return this.table.Name; }
        }

        /// <summary>
        /// Shows another table; the edits of the previous one are no longer tracked.
        /// </summary>
        public void ChangeTable(IPathLossTable newTable)
        {
            // Close runs first, so the previous table's events no longer reach this editor.
            this.Close();
            this.table = newTable;
            this.table.EntriesCollectionChanged += this.EntriesCollectionChangedHandler;
            this.table.TableEntryChanged += this.TableEntryChangedHandler;
            this.CreateRows();
            // Dirty is cleared after the rows are built, so loading a table does not count as an
            // edit.
            this.TableIsDirty = false;
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Stops following the table.
        /// </summary>
        public void Close()
        {
            if (this.table != null)
            {
                this.table.EntriesCollectionChanged -= this.EntriesCollectionChangedHandler;
                this.table.TableEntryChanged -= this.TableEntryChangedHandler;
            }
        }

        private void CreateRows()
        {
            this.rowsPanel.Children.Clear();
            // The old selection is dropped along with the old rows; the header is rebuilt
            // afterwards because it reads the first row.
            this.selectedRow = null;
            foreach (IPathLossTableEntry entry in this.table.Entries)
            {
                TableRow row = new TableRow(entry);
                row.PreviewMouseLeftButtonDown += this.RowPreviewMouseLeftButtonDownHandler;
                this.rowsPanel.Children.Add(row);
            }

            this.CreateHeaderRow();
        }

        /// <summary>
        /// Column headings sized after the entry boxes of the first row once it has been laid out.
        /// </summary>
        private void CreateHeaderRow()
        {
            this.headerRow.Children.Clear();
            // An empty table gets no header.
            if (this.rowsPanel.Children.Count == 0)
            {
                return;
            }

            TableRow firstRow = (TableRow)this.rowsPanel.Children[0];
            IPathLossTableEntry entry = firstRow.Entry;
            // Headings are taken from the first entry only.
            TextBlock frequencyHeader = new TextBlock { Text = "Frequency (" + entry.FrequencyUnits + ")", Margin = new Thickness(1) };
            this.headerRow.Children.Add(frequencyHeader);
            foreach (IPortLoss loss in entry.Losses)
            {
                // A port with two losses gets an In / Out heading; for example, port A in dB gives
                // "A In / Out (dB)".
                string heading = loss.IsSingleLoss
                    ? loss.PortIdentity + " (" + loss.LossUnits + ")"
                    : loss.PortIdentity + " In / Out (" + loss.LossUnits + ")";
                this.headerRow.Children.Add(new TextBlock { Text = heading, Margin = new Thickness(1), TextTrimming = TextTrimming.CharacterEllipsis });
            }

            // Widths are applied on Loaded, because the entry boxes have widths only after layout.
            // Until then the headings size to their text. The loop starts at 1 to skip the
            // frequency heading.
            firstRow.Loaded += (s, e) =>
            {
                frequencyHeader.Width = firstRow.FrequencyNumericEntryBoxWidth;
                for (int i = 1; i < this.headerRow.Children.Count && entry.Losses.Count > 0; i++)
                {
                    ((TextBlock)this.headerRow.Children[i]).Width = firstRow.LossNumericEntryWidth;
                }
            };
        }

        private void SelectRow(TableRow row)
        {
            // Only one row is selected at a time. Passing null clears the selection, and the
            // button states follow because Delete depends on it.
            if (this.selectedRow != null)
            {
                this.selectedRow.IsSelected = false;
                this.selectedRow.Background = Brushes.Transparent;
            }

            this.selectedRow = row;
            if (row != null)
            {
                row.IsSelected = true;
                row.Background = Brushes.LightSteelBlue;
            }

            this.UpdateButtonStates();
        }

        private void UpdateButtonStates()
        {
            // Add is disabled at MaxNumberOfEntries. Transfer needs unsent edits and no invalid
            // data.
            this.addEntryButton.IsEnabled = this.table.Entries.Count < this.table.MaxNumberOfEntries;
            this.deleteEntryButton.IsEnabled = this.selectedRow != null;
            this.transferButton.IsEnabled = this.TableIsDirty && !this.TableIsInvalid;
        }

        private void RowPreviewMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // Uses the preview event, so a click anywhere in the row, even inside its entry boxes,
            // selects the row before the boxes handle the click.
            this.SelectRow((TableRow)sender);
        }

        private void EntriesCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add or delete rebuilds every row and drops the selection. For an add at a valid
            // index, the new row is selected and focused; for example, an add at index 3 selects
            // the fourth row.
            this.TableIsDirty = true;
            this.CreateRows();
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0 && e.NewStartingIndex < this.rowsPanel.Children.Count)
            {
                TableRow newRow = (TableRow)this.rowsPanel.Children[e.NewStartingIndex];
                this.SelectRow(newRow);
                newRow.SetFocusToFrequency();
            }

            this.UpdateButtonStates();
        }

        private void TableEntryChangedHandler(object sender, EventArgs e)
        {
            // A change inside an entry only marks the table dirty; the rows are not rebuilt.
            this.TableIsDirty = true;
            this.UpdateButtonStates();
        }

        private void AddEntryButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // The new row appears through EntriesCollectionChanged, not here.
            this.table.AddEntry(this.table.CreateDefaultEntry());
        }

        private void DeleteEntryButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (this.selectedRow != null)
            {
                // The rebuild that follows removes the row and clears the selection, which
                // disables Delete.
                this.table.DeleteEntry(this.selectedRow.Entry);
            }
        }

        private void TransferButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // Dirty is cleared as soon as the request is raised, which disables Transfer until the
            // next edit.
            this.RequestTransferTable(this, EventArgs.Empty);
            this.TableIsDirty = false;
            this.UpdateButtonStates();
        }
    }
}
