using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.Viewer.PathLoss
{
    /// <summary>
    /// Interaction logic for TableRow.xaml
    /// </summary>
    public partial class TableRow : UserControl
    {
        private static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(TableRow));

        private IPathLossTableEntry entry;

        /// <summary>
        /// Initializes a new instance of a <c>TableRow</c>.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public TableRow(IPathLossTableEntry entry)
        {
            this.InitializeComponent();
            this.entry = entry;
            this.layoutRoot.DataContext = this.entry;

            // the header row is also created with these controls, but the created column definitions
            // must be removed from the grid, as the header row's grid has also been created via the xaml
            foreach (IPortLoss loss in this.entry.Losses)
            {
                PortLossEntry lossEntry = new PortLossEntry(loss);
                ColumnDefinition columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new GridLength(1, GridUnitType.Auto);
                this.portLossValuesGrid.ColumnDefinitions.Add(columnDefinition);
                Grid.SetColumn(lossEntry, this.portLossValuesGrid.ColumnDefinitions.Count - 1);
                this.portLossValuesGrid.Children.Add(lossEntry);
            }
        }

        /// <summary>
        /// Gets the width of the frequency <c>NumericEntryBox</c>.
        /// </summary>
        public double FrequencyNumericEntryBoxWidth
        {
            get { return this.frequencyNumericEntryBox.ActualWidth; }
        }

        /// <summary>
        /// Gets the width of the loss <c>NumericEntryBox</c>.
        /// </summary>
        public double LossNumericEntryWidth
        {
            // This assumes the row has at least one port loss. With no losses, Children[0] throws.
            get
            {
                PortLossEntry portLossEntry = (PortLossEntry)this.portLossValuesGrid.Children[0];
                return portLossEntry.ActualWidth;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)this.GetValue(IsSelectedProperty); }
            set { this.SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Gets the entry associated with the row.
        /// </summary>
        public IPathLossTableEntry Entry
        {
            get { return this.entry; }
        }

        /// <summary>
        /// Sets the focus to frequency.
        /// </summary>
        public void SetFocusToFrequency()
        {
            // Focus is deferred to Input priority so it happens after the row is laid out. Calling
            // Focus right after construction may have no effect.
            this.frequencyNumericEntryBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new ThreadStart(delegate
            {
                this.frequencyNumericEntryBox.Focus();
            }));
        }
    }
}
