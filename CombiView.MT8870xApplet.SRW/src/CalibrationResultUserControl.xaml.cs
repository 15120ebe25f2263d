/*
 * Shows one calibration result with a label and a date, and derives from the Result value whether
 * the result and date parts are shown. Label, Result and Date are public dependency properties
 * that XAML can bind. ResultVisibility and DateVisibility are read-only from outside and are
 * written only by the Result change callback. A Pass result collapses the result part and an
 * Unexecuted result collapses the date, so any other result shows both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// A user control that displays a calibration result.
    /// </summary>
    public partial class CalibrationResultUserControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationResultUserControl"/> class.
        /// </summary>
        public CalibrationResultUserControl()
            : base()
        {
            InitializeComponent();

            // Use the current culture for language-dependent formatting.
            this.Language = XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            // Starts in the Unexecuted state; when this assignment changes the value, the change
            // callback collapses the date part.
            this.Result = CalibrationResult.Unexecuted;
        }

        public String Label
        {
            get { return (String)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public CalibrationResult Result
        {
            get { return (CalibrationResult)GetValue(ResultProperty); }
            set { SetValue(ResultProperty, value); }
        }

        public Visibility ResultVisibility
        {
            get { return (Visibility)GetValue(ResultVisibilityProperty); }
            // Private setter: only OnResultPropertyChanged writes this, deriving it from Result.
            private set { SetValue(ResultVisibilityProperty, value); }
        }

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        public Visibility DateVisibility
        {
            get { return (Visibility)GetValue(DateVisibilityProperty); }
            private set { SetValue(DateVisibilityProperty, value); }
        }

        #region Dependency properties.

        /// <summary>
        /// Each registered name matches its wrapper property's name, so bindings and the wrappers
        /// reach the same value.
        /// </summary>
        private static readonly DependencyProperty LabelProperty = DependencyProperty.Register
        (
            "Label",
            typeof(String),
            typeof(CalibrationResultUserControl),
            new PropertyMetadata(null)
        );

        /// <summary>
        /// Unlike the other registrations, this one adds a change callback that recomputes both
        /// visibility properties.
        /// </summary>
        private static readonly DependencyProperty ResultProperty = DependencyProperty.Register
        (
            "Result",
            typeof(CalibrationResult),
            typeof(CalibrationResultUserControl),
            new FrameworkPropertyMetadata(OnResultPropertyChanged)
        );

        private static readonly DependencyProperty ResultVisibilityProperty = DependencyProperty.Register
        (
            "ResultVisibility",
            typeof(Visibility),
            typeof(CalibrationResultUserControl),
            new PropertyMetadata(Visibility.Visible)
        );

        private static readonly DependencyProperty DateProperty = DependencyProperty.Register
        (
            "Date",
            typeof(DateTime),
            typeof(CalibrationResultUserControl),
            new PropertyMetadata(default(DateTime))
        );

        private static readonly DependencyProperty DateVisibilityProperty = DependencyProperty.Register
        (
            "DateVisibility",
            typeof(Visibility),
            typeof(CalibrationResultUserControl),
            new PropertyMetadata(Visibility.Visible)
        );

        /// <summary>
        /// Runs after Result changes. Example: Pass gives ResultVisibility Collapsed and
        /// DateVisibility Visible; Unexecuted gives ResultVisibility Visible and DateVisibility
        /// Collapsed; any other value leaves both Visible.
        /// </summary>
        private static void OnResultPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            CalibrationResultUserControl calibrationResultControl = sender as CalibrationResultUserControl;

            calibrationResultControl.ResultVisibility = ((calibrationResultControl.Result == CalibrationResult.Pass)
                ? Visibility.Collapsed
                : Visibility.Visible);

            calibrationResultControl.DateVisibility = ((calibrationResultControl.Result == CalibrationResult.Unexecuted)
                ? Visibility.Collapsed
                : Visibility.Visible);
        }
        
        #endregion Dependency properties.
    }
}
