/*
 * Wraps one error report as a list entry. The constructor loads the markup, keeps the report and
 * makes it the data context of the root grid, so bindings inside the item read straight from the
 * report.
 */
namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

    /// <summary>
    /// Provides an item to be displayed in the <see cref="ErrorReportDisplayWindow" />, this represents
    /// an individual <see cref="IErrorReport" />.
    /// </summary>
    public partial class ErrorListItem
    {
        /// <summary>
        /// Holds only selection state, starts as false, and is set and cleared by the owning
        /// window's selection handling.
        /// </summary>
        private static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ErrorListItem), new PropertyMetadata(false));

        private IErrorReport errorReport;

        public ErrorListItem(IErrorReport errorReport)
        {
            // Must run before the data context is set, because layoutRoot is assigned only while
            // the markup loads.
            this.InitializeComponent();

            this.errorReport = errorReport;

            this.layoutRoot.DataContext = this.errorReport;
        }

        public bool IsSelected
        {
            get
            {
                return (bool)this.GetValue(IsSelectedProperty);
            }

            set
            {
                this.SetValue(IsSelectedProperty, value);
            }
        }

        public IErrorReport ErrorReport
        {
            get
            {
                return this.errorReport;
            }
        }
    }
}
