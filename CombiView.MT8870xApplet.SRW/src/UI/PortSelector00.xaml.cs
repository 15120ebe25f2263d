/*
 * Keeps one TestPort value and four private boolean flags in step through dependency-property
 * change callbacks. Setting Port to one of the four ports switches the matching flag on, and
 * switching a flag on sets Port to that flag's port. Switching a flag off, or setting Port to any
 * other value such as Off, changes nothing else. The two callbacks re-enter each other, but the
 * chain stops because WPF raises a change callback only when a value actually changes.
 */
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for PortSelector00.xaml
    /// </summary>
    public partial class PortSelector00 : UserControl
    {
        /// <summary>
        /// Defaults to TestPort.Off, which no switch case matches, so a new control starts with all
        /// four flags false.
        /// </summary>
        public static readonly DependencyProperty PortProperty =
            DependencyProperty.Register($"{nameof(Port)}", typeof(TestPort), typeof(PortSelector00),
                new FrameworkPropertyMetadata(TestPort.Off, OnPortNumberChanged));

        private static DependencyProperty Port1Property =
            DependencyProperty.Register("Port1", typeof(bool), typeof(PortSelector00),
                new FrameworkPropertyMetadata(false, OnPortSelectionChanged));

        private static DependencyProperty Port2Property =
            DependencyProperty.Register("Port2", typeof(bool), typeof(PortSelector00),
                new FrameworkPropertyMetadata(false, OnPortSelectionChanged));

        private static DependencyProperty Port3Property =
            DependencyProperty.Register("Port3", typeof(bool), typeof(PortSelector00),
                new FrameworkPropertyMetadata(false, OnPortSelectionChanged));

        private static DependencyProperty Port4Property =
            DependencyProperty.Register("Port4", typeof(bool), typeof(PortSelector00),
                new FrameworkPropertyMetadata(false, OnPortSelectionChanged));

        public PortSelector00()
        {
            InitializeComponent();
        }

        private static void OnPortNumberChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var _this = (PortSelector00) sender;

            // Example: setting Port to PortTwo sets Port2 true, and its callback sets Port to
            // PortTwo again; that value is unchanged, so no further callback fires.
            switch ((TestPort) e.NewValue)
            {
                case TestPort.PortOne:
                    _this.Port1 = true;
                    break;

                case TestPort.PortTwo:
                    _this.Port2 = true;
                    break;

                case TestPort.PortThree:
                    _this.Port3 = true;
                    break;

                case TestPort.PortFour:
                    _this.Port4 = true;
                    break;
            }
        }

        private static void OnPortSelectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var _this = (PortSelector00) sender;

            // Only a flag turning on drives Port; turning one off leaves Port at its current
            // value.
            if ((bool) e.NewValue)
            {
                // Any flag other than the first three falls to the final branch, which by the
                // registrations above can only be Port4.
                if (e.Property == Port1Property)
                {
                    _this.Port = TestPort.PortOne;
                }
                else if (e.Property == Port2Property)
                {
                    _this.Port = TestPort.PortTwo;
                }
                else if (e.Property == Port3Property)
                {
                    _this.Port = TestPort.PortThree;
                }
                else
                {
                    _this.Port = TestPort.PortFour;
                }
            }
        }
        public TestPort Port
        {
            get => (TestPort)GetValue(PortProperty);

            set => SetValue(PortProperty, value);
        }

        /// <summary>
        /// Private wrapper used by OnPortNumberChanged; Port2 to Port4 follow the same pattern.
        /// </summary>
        private bool Port1
        {
            get => (bool) GetValue(Port1Property);

            set => SetValue(Port1Property, value);
        }

        private bool Port2
        {
            get => (bool) GetValue(Port2Property);

            set => SetValue(Port2Property, value);
        }

        private bool Port3
        {
            get => (bool) GetValue(Port3Property);

            set => SetValue(Port3Property, value);
        }

        private bool Port4
        {
            get => (bool) GetValue(Port4Property);

            set => SetValue(Port4Property, value);
        }
    }
}
