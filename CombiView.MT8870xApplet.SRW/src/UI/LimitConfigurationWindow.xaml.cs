namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// Interaction logic for LimitConfigurationWindow.xaml
    /// </summary>
    public partial class LimitConfigurationWindow : Window
    {
        /// <summary>
        /// Limits collection.
        /// </summary>
        private readonly ObservableCollection<MeasurementLimit> measurementLimits;

        /// <summary>
        /// Button command uset to close the window.
        /// </summary>
        private DelegateCommand closeCommand;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationWindow"/> class.
        /// </summary>
        /// <param name="measurementLimits">The measurement limits collection.</param>
        /// <param name="userControl">User control to be shown in the dialog window</param>
        public LimitConfigurationWindow(ObservableCollection<MeasurementLimit>
            measurementLimits, UserControl userControl)
        {
            InitializeComponent();
            // The window is its own DataContext, which lets the Close button bind to CloseCommand.
            DataContext = this;
            this.measurementLimits = measurementLimits;
            // The closing handler is attached only when a control is hosted, because it exists
            // just to detach that control.
            if (userControl != null)
            {
                this.controlHost.Child = userControl;
                this.Closing += WindowClosingHandler;
            }
            // The command is built after measurementLimits is set, because CanExecute reads that
            // collection.
            closeCommand =
                new DelegateCommand(param => CloseExecute(),
                                    canExecute => CloseCommandCanExecute());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationWindow"/> class.
        /// </summary>
        /// <param name="measurementLimits">The measurement limits collection.</param>
        public LimitConfigurationWindow
            (ObservableCollection<MeasurementLimit> measurementLimits) :
            this(measurementLimits, null)
        {
        }

        /// <summary>
        /// Height is set after the chained constructor has run InitializeComponent, so this value
        /// overrides the XAML one.
        /// </summary>
        public LimitConfigurationWindow(ObservableCollection<MeasurementLimit>
            measurementLimits, UserControl userControl, int height) : this(measurementLimits, userControl)
        {
            this.Height = height;
        }

        public LimitConfigurationWindow(ObservableCollection<MeasurementLimit>
            measurementLimits, int height) : this(measurementLimits, null, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationWindow"/> class 
        /// for a single limit.
        /// </summary>
        /// <param name="measurementLimit">A measurement limit.</param>
        /// <param name="userControl">User control to be shown in the dialog window</param>
        public LimitConfigurationWindow(MeasurementLimit measurementLimit, UserControl userControl)
            : this(new ObservableCollection<MeasurementLimit>() { measurementLimit }, userControl)
        {
        }

        public LimitConfigurationWindow(MeasurementLimit measurementLimit, UserControl userControl, int height)
            : this(new ObservableCollection<MeasurementLimit>() { measurementLimit }, userControl, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitConfigurationWindow"/> class 
        /// for a single limit.
        /// </summary>
        /// <param name="measurementLimit">A measurement limit.</param>
        public LimitConfigurationWindow(MeasurementLimit measurementLimit) :
            this(measurementLimit, null)
        {
        }

        public LimitConfigurationWindow(MeasurementLimit measurementLimit, int height) :
            this(measurementLimit, null, height)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the measurement limits collection.
        /// </summary>
        public ObservableCollection<MeasurementLimit> MeasurementLimits
        {
            get
            {
                return this.measurementLimits;
            }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return this.closeCommand;
            }
        }

        #endregion

        #region Private Methods

        private void CloseExecute()
        {
            Close();
        }

        /// <summary>
        /// Close stays disabled while any limit reports an error. An empty collection always allows
        /// closing.
        /// </summary>
        private bool CloseCommandCanExecute()
        {
            // The configuration is valid only if all limits pass their validation.
            return measurementLimits.All(measurementLimit => string.IsNullOrEmpty(measurementLimit.Error));
        }

        /// <summary>
        /// Handles the mousedown event on the window to enable the window dragging.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void MouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {            
            // DragMove must be called while the left button is down. Mouse-down is the only event
            // wired to this handler.
            DragMove();
        }

        /// <summary>
        /// Removes the link between the userControl and the window after the window is closed
        /// so that the userControl can be reused.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event args.</param>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            if (controlHost.Child != null)
            {
                // Detaching the child frees the control to be hosted in another window, since a
                // WPF element can have only one parent.
                controlHost.Child = null;
            }

            // The handler removes itself, so it runs at most once per window.
            this.Closing -= this.WindowClosingHandler;
        }

        #endregion

    }
}
