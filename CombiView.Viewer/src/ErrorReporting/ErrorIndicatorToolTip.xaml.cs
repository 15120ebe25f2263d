namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ErrorIndicatorToolTip.xaml
    /// </summary>
    public partial class ErrorIndicatorToolTip : UserControl
    {
        /// <summary>
        /// Critical error count
        /// </summary>
        private static readonly DependencyProperty CriticalErrorCountProperty
            = DependencyProperty.Register(
                "CriticalErrorCount",
                typeof(int),
                typeof(ErrorIndicatorToolTip),
                new PropertyMetadata(OnCountChanged));

        /// <summary>
        /// Serious warning error count
        /// </summary>
        private static readonly DependencyProperty SeriousWarningCountProperty
            = DependencyProperty.Register(
                "SeriousWarningCount",
                typeof(int),
                typeof(ErrorIndicatorToolTip),
                new PropertyMetadata(OnCountChanged));

        /// <summary>
        /// Warning error count
        /// </summary>
        private static readonly DependencyProperty WarningCountProperty
            = DependencyProperty.Register(
                "WarningCount",
                typeof(int),
                typeof(ErrorIndicatorToolTip),
                new PropertyMetadata(OnCountChanged));

        /// <summary>
        /// Information error count
        /// </summary>
        private static readonly DependencyProperty InformationCountProperty
            = DependencyProperty.Register(
                "InformationCount",
                typeof(int),
                typeof(ErrorIndicatorToolTip),
                new PropertyMetadata(OnCountChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorIndicatorToolTip"/> class.
        /// </summary>
        public ErrorIndicatorToolTip()
        {
            this.InitializeComponent();
            // The count bindings in the XAML resolve against the tooltip itself, so the stack
            // panel's data context is pinned to this control.
            this.layoutRoot.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the critical error count.
        /// </summary>
        /// <value>
        /// The critical error count.
        /// </value>
        public int CriticalErrorCount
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

        /// <summary>
        /// Gets or sets the serious warning error count.
        /// </summary>
        /// <value>
        /// The serious warning error count.
        /// </value>
        public int SeriousWarningCount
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

        /// <summary>
        /// Gets or sets the warning error count.
        /// </summary>
        /// <value>
        /// The warning error count.
        /// </value>
        public int WarningCount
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

        /// <summary>
        /// Gets or sets the informational error count.
        /// </summary>
        /// <value>
        /// The informational error count.
        /// </value>
        public int InformationCount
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
        /// Called when the count changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnCountChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // All four counts share this callback, and each change re-evaluates all of them rather
            // than only the one that changed.
            ErrorIndicatorToolTip toolTip = (ErrorIndicatorToolTip)sender;

            // The "No errors" line is shown only when every count is zero. For example, counts of
            // 0, 0, 1, 0 hide it. The per-level rows stay visible even when their count is zero.
            if (toolTip.CriticalErrorCount == 0 &&
                toolTip.SeriousWarningCount == 0 &&
                toolTip.WarningCount == 0 &&
                toolTip.InformationCount == 0)
            {
                // Int dependency properties default to zero, but this callback only runs on a
                // change. Until some count changes away from its initial value, the text keeps its
                // XAML default of Visible.
                toolTip.noErrorsTextBlock.Visibility = Visibility.Visible;
            }
            else
            {
                toolTip.noErrorsTextBlock.Visibility = Visibility.Collapsed;
            }
        }
    }
}
