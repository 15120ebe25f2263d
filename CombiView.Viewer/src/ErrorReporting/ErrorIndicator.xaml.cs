namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Rendalor.SELNOVAN.CombiView.ErrorReporting;
    using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

    /// <summary>
    /// Interaction logic for ErrorIndicator.xaml
    /// </summary>
    public partial class ErrorIndicator : UserControl
    {
        /// <summary>
        /// Whether the list of errors is currently being displayed or not.
        /// </summary>
        private bool errorsAreDisplayed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorIndicator"/> class.
        /// </summary>
        public ErrorIndicator()
        {
            this.InitializeComponent();
            // The image binding in the XAML resolves SeverityIcon against this control, so the
            // border's data context must be the indicator itself rather than anything inherited
            // from the window.
            this.errorReporterBorder.DataContext = this;

            // The list starts out hidden, so the display command is enabled until a host sets
            // ErrorsAreDisplayed to true.
            this.errorsAreDisplayed = false;
        }

        /// <summary>
        /// Identifies the <see cref="DisplayErrorReports"/> routed event.
        /// </summary>
        public static readonly RoutedEvent DisplayErrorReportsEvent =
            EventManager.RegisterRoutedEvent("DisplayErrorReports", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ErrorIndicator));

        /// <summary>
        /// Called when the error details should be displayed.
        /// </summary>
        public event RoutedEventHandler DisplayErrorReports
        {
            // Handlers are stored by the routed event system, so a handler added on an ancestor
            // element also receives this event as it bubbles.
            add { this.AddHandler(DisplayErrorReportsEvent, value); }
            remove { this.RemoveHandler(DisplayErrorReportsEvent, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ClearErrorReports"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ClearErrorReportsEvent =
            EventManager.RegisterRoutedEvent("ClearErrorReports", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ErrorIndicator));

        /// <summary>
        /// Called when the error reports need to be cleared.
        /// </summary>
        public event RoutedEventHandler ClearErrorReports
        {
            // Bubbling lets a window that owns the error list handle the clear request without
            // holding a reference to this indicator.
            add { this.AddHandler(ClearErrorReportsEvent, value); }
            remove { this.RemoveHandler(ClearErrorReportsEvent, value); }
        }

        /// <summary>
        /// The error reporter.
        /// </summary>
        private static readonly DependencyProperty ErrorReporterProperty =
            DependencyProperty.Register(
                "ErrorReporter",
                typeof(IErrorReporter),
                typeof(ErrorIndicator),
                new PropertyMetadata(OnErrorReporterChanged));

        /// <summary>
        /// The severity icon.
        /// </summary>
        private static readonly DependencyProperty SeverityIconProperty =
            DependencyProperty.Register(
                "SeverityIcon",
                typeof(ImageSource),
                typeof(ErrorIndicator),
                new UIPropertyMetadata());

        /// <summary>
        /// Gets or sets the ErrorReporter dependency property.
        /// </summary>
        public IErrorReporter ErrorReporter
        {
            get { return (IErrorReporter)this.GetValue(ErrorReporterProperty); }
            set { this.SetValue(ErrorReporterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the error severity icon dependency property.
        /// </summary>
        public ImageSource SeverityIcon
        {
            get { return (ImageSource)this.GetValue(SeverityIconProperty); }
            set { this.SetValue(SeverityIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the error list is currently being displayed.
        /// </summary>
        public bool ErrorsAreDisplayed
        {
            // The property is a plain field and raises no notification, so command buttons only
            // re-query CanExecute on WPF's own schedule after it changes.
            get
            {
                return this.errorsAreDisplayed;
            }

            set
            {
                this.errorsAreDisplayed = value;
            }
        }

        /// <summary>
        /// Reacts on changes in the associated error reporter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event argument.</param>
        private static void OnErrorReporterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The old reporter's collection is unhooked first, so a replaced reporter no longer
            // drives this indicator and does not keep it alive through the event handler.
            ErrorIndicator indicator = (ErrorIndicator)sender;
            IErrorReporter oldErrorReporter = (IErrorReporter)e.OldValue;
            IErrorReporter newErrorReporter = (IErrorReporter)e.NewValue;

            // The casts assume ErrorReports implements INotifyCollectionChanged; a collection that
            // does not will throw InvalidCastException here.
            if (oldErrorReporter != null)
            {
                ((INotifyCollectionChanged)oldErrorReporter.ErrorReports).CollectionChanged -= indicator.HandleErrorReporterUpdates;
            }

            // When the reporter is set to null, the icon and tooltip keep their last values,
            // because nothing resets them.
            if (newErrorReporter != null)
            {
                // The icon and counts are refreshed before subscribing, so a reporter that already
                // holds reports shows them straight away instead of waiting for the first change.
                indicator.SetErrorSeverityIcon();
                indicator.UpdateToolTip();
                ((INotifyCollectionChanged)newErrorReporter.ErrorReports).CollectionChanged += indicator.HandleErrorReporterUpdates;
            }
        }

        /// <summary>
        /// Sets the error severity icon.
        /// </summary>
        private void SetErrorSeverityIcon()
        {
            // This method is not able to determine the right icon in the first initialization
            // works in the DevRig application and during run-time in the CombiView application.
            // Note the below workaround to invoke the method on the dispatcher in order to
            // solve the problem.
            this.Dispatcher.Invoke((Action)(() =>
            {
                Uri imageUri = null;

                // The checks run from most to least severe, so the icon shows the worst level
                // present. For example, two warnings and one critical report give the critical
                // icon. Reports at any other level fall through to the information icon.
                if (ErrorReporter.ErrorReports.Count == 0)
                {
                    // An empty list gets its own None icon, which is distinct from the information
                    // icon.
                    imageUri = (Uri)ErrorLevelToImageUriConverter.Instance.Convert(ErrorReportLevel.None, null, null, null);
                }
                else if (ErrorReporter.ErrorReports.FirstOrDefault(x => x.Level == ErrorReportLevel.CriticalError) != null)
                {
                    imageUri = (Uri)ErrorLevelToImageUriConverter.Instance.Convert(ErrorReportLevel.CriticalError, null, null, null);
                }
                else if (ErrorReporter.ErrorReports.FirstOrDefault(x => x.Level == ErrorReportLevel.SeriousWarning) != null)
                {
                    imageUri = (Uri)ErrorLevelToImageUriConverter.Instance.Convert(ErrorReportLevel.SeriousWarning, null, null, null);
                }
                else if (ErrorReporter.ErrorReports.FirstOrDefault(x => x.Level == ErrorReportLevel.Warning) != null)
                {
                    imageUri = (Uri)ErrorLevelToImageUriConverter.Instance.Convert(ErrorReportLevel.Warning, null, null, null);
                }
                else
                {
                    imageUri = (Uri)ErrorLevelToImageUriConverter.Instance.Convert(ErrorReportLevel.Information, null, null, null);
                }

                // A BitmapImage built from a null Uri throws, so the converter must return a Uri
                // for every level passed in here.
                this.SeverityIcon = new BitmapImage(imageUri);
            }));
        }

        /// <summary>
        /// Updates the count the tooltip reports.
        /// </summary>
        private void UpdateToolTip()
        {
            // This method is not able set the need counts the first time the method is
            // called. It works in the DevRig application and not in the CombiView application,
            // Note the below workaround to invoke the method on the dispatcher in order to
            // solve the problem.
            this.Dispatcher.Invoke((Action)(() =>
            {
                // Dispatcher.Invoke runs synchronously, so the counts are set on the UI thread
                // even when the collection changes on a worker thread. The tooltip's dependency
                // properties require that thread.
                toolTip.CriticalErrorCount = this.GetErrorLevelCount(ErrorReportLevel.CriticalError);
                toolTip.SeriousWarningCount = this.GetErrorLevelCount(ErrorReportLevel.SeriousWarning);
                toolTip.WarningCount = this.GetErrorLevelCount(ErrorReportLevel.Warning);
                toolTip.InformationCount = this.GetErrorLevelCount(ErrorReportLevel.Information);
            }));
        }

        /// <summary>
        /// Gets the level count.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>The count.</returns>
        private int GetErrorLevelCount(ErrorReportLevel level)
        {
            // The list is scanned once per level, so a full refresh reads it four times. Levels
            // other than these four are counted nowhere.
            return ErrorReporter.ErrorReports.Where(x => x.Level == level).Count();
        }

        /// <summary>
        /// Handles any changes in the error reporter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event argument.</param>
        private void HandleErrorReporterUpdates(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any kind of collection change, including Reset from a clear, recomputes everything
            // from the current list rather than applying the delta.
            this.SetErrorSeverityIcon();
            this.UpdateToolTip();
        }

        /// <summary>
        /// Invoked when the display error reports command is executed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing information about events related to routed commands.</param>
        private void DisplayErrorReportsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            RoutedEventArgs displayErrorReportsEventArgs = new RoutedEventArgs(DisplayErrorReportsEvent);
            this.RaiseEvent(displayErrorReportsEventArgs);
        }

        /// <summary>
        /// Determines whether the display error reports command can be executed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing information about events related to routed commands.</param>
        private void DisplayErrorReportsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            // Showing the list is offered only while it is not already displayed, according to the
            // flag the host keeps.
            e.CanExecute = !this.errorsAreDisplayed;
        }

        /// <summary>
        /// Invoked when the clear error reports command is executed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing information about events related to routed commands.</param>
        private void ClearErrorReportsCommandExecutedHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Only the request is raised here; whichever ancestor handles ClearErrorReports
            // performs the actual clearing.
            RoutedEventArgs displayErrorReportsEventArgs = new RoutedEventArgs(ClearErrorReportsEvent);
            this.RaiseEvent(displayErrorReportsEventArgs);
        }

        /// <summary>
        /// Determines whether the clear error reports command can be executed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing information about events related to routed commands.</param>
        private void ClearErrorReportsCommandCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            // This dereferences ErrorReporter without a null check, so the menu assumes a reporter
            // is assigned before it opens. Clear is enabled only when the reporter allows it and
            // at least one report exists.
            e.CanExecute = this.ErrorReporter.CanClearErrorReports && this.ErrorReporter.ErrorReports.Count > 0;
        }
    }
}
