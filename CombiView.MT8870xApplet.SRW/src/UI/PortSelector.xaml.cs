/*
 * Keeps the public Port value and thirteen private true/false flags, one for each of twelve ports
 * and one for Off, in step in both directions. Setting Port runs OnPortNumberChanged, which raises
 * the matching flag. Raising a flag runs OnPortSelectionChanged, which writes the matching value
 * back to Port. The round trip ends after one pass because a dependency property only runs its
 * change callback when the new value differs from the stored one. Neither callback ever sets a
 * flag to false.
 */
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Lets the user choose one test port, or none, through a group of radio buttons.
    /// </summary>
    public partial class PortSelector : UserControl
    {
        /// <summary>
        /// Default is TestPort.Off. A default value does not raise the change callback, so a fresh
        /// control has no flag set until Port is given a value.
        /// </summary>
        public static readonly DependencyProperty PortProperty = DependencyProperty.Register("Port", typeof(TestPort), typeof(PortSelector), new FrameworkPropertyMetadata(TestPort.Off, OnPortNumberChanged));

        /// <summary>
        /// These thirteen flags all start false and share one callback, which tells them apart only
        /// by e.Property. A new flag must be registered with OnPortSelectionChanged and also given
        /// its own branch there; otherwise it falls through to the final else and maps to
        /// TestPort.Off.
        /// </summary>
        private static DependencyProperty Port1Property = DependencyProperty.Register("Port1", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port2Property = DependencyProperty.Register("Port2", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port3Property = DependencyProperty.Register("Port3", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port4Property = DependencyProperty.Register("Port4", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port5Property = DependencyProperty.Register("Port5", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port6Property = DependencyProperty.Register("Port6", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port7Property = DependencyProperty.Register("Port7", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port8Property = DependencyProperty.Register("Port8", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port9Property = DependencyProperty.Register("Port9", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port10Property = DependencyProperty.Register("Port10", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port11Property = DependencyProperty.Register("Port11", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty Port12Property = DependencyProperty.Register("Port12", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));
        private static DependencyProperty OffProperty = DependencyProperty.Register("Off", typeof(bool), typeof(PortSelector), new FrameworkPropertyMetadata(false, OnPortSelectionChanged));

        public PortSelector()
        {
            // Loads the markup and fills the named element fields through Connect in the generated
            // part. A second call returns at once because _contentLoaded is already true.
            InitializeComponent();
        }

        /// <summary>
        /// Setting this to one of the twelve ports or to Off raises the matching private flag
        /// through OnPortNumberChanged. Reading it returns whichever value was last written, either
        /// directly or by a raised flag.
        /// </summary>
        public TestPort Port
        {
            get { return (TestPort)GetValue(PortProperty); }
            set { SetValue(PortProperty, value); }
        }

        /// <summary>
        /// The private wrappers still go through SetValue, so assigning one of these flags runs
        /// OnPortSelectionChanged just as an outside write to the dependency property would.
        /// </summary>
        private bool Port1
        {
            get { return (bool)GetValue(Port1Property); }
            set { SetValue(Port1Property, value); }
        }

        private bool Port2
        {
            get { return (bool)GetValue(Port2Property); }
            set { SetValue(Port2Property, value); }
        }

        private bool Port3
        {
            get { return (bool)GetValue(Port3Property); }
            set { SetValue(Port3Property, value); }
        }

        private bool Port4
        {
            get { return (bool)GetValue(Port4Property); }
            set { SetValue(Port4Property, value); }
        }

        private bool Port5
        {
            get { return (bool)GetValue(Port5Property); }
            set { SetValue(Port5Property, value); }
        }

        private bool Port6
        {
            get { return (bool)GetValue(Port6Property); }
            set { SetValue(Port6Property, value); }
        }

        private bool Port7
        {
            get { return (bool)GetValue(Port7Property); }
            set { SetValue(Port7Property, value); }
        }

        private bool Port8
        {
            get { return (bool)GetValue(Port8Property); }
            set { SetValue(Port8Property, value); }
        }

        private bool Port9
        {
            get { return (bool)GetValue(Port9Property); }
            set { SetValue(Port9Property, value); }
        }

        private bool Port10
        {
            get { return (bool)GetValue(Port10Property); }
            set { SetValue(Port10Property, value); }
        }

        private bool Port11
        {
            get { return (bool)GetValue(Port11Property); }
            set { SetValue(Port11Property, value); }
        }

        private bool Port12
        {
            get { return (bool)GetValue(Port12Property); }
            set { SetValue(Port12Property, value); }
        }

        private bool Off
        {
            get { return (bool)GetValue(OffProperty); }
            set { SetValue(OffProperty, value); }
        }

        /// <summary>
        /// Maps the new Port value to exactly one flag and sets it to true. It writes only true, so
        /// a flag raised earlier keeps its value here.
        /// </summary>
        private static void OnPortNumberChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because PortProperty is registered with PortSelector as its owner, so
            // this callback only runs for PortSelector instances.
            PortSelector selector = (PortSelector)sender;
            // Values with no case, such as TestPort.System, leave every flag as it is.
            switch ((TestPort)e.NewValue)
            {
                case TestPort.PortOne:
                    // Example: Port becomes PortOne, so Port1 goes from false to true and
                    // OnPortSelectionChanged sets Port to PortOne again. Port already holds
                    // PortOne, so nothing changes and no further callback runs. If Port1 was
                    // already true, this assignment changes nothing and fires no callback at all.
                    selector.Port1 = true;
                    break;
                case TestPort.PortTwo:
                    selector.Port2 = true;
                    break;
                case TestPort.PortThree:
                    selector.Port3 = true;
                    break;
                case TestPort.PortFour:
                    selector.Port4 = true;
                    break;
                case TestPort.PortFive:
                    selector.Port5 = true;
                    break;
                case TestPort.PortSix:
                    selector.Port6 = true;
                    break;
                case TestPort.PortSeven:
                    selector.Port7 = true;
                    break;
                case TestPort.PortEight:
                    selector.Port8 = true;
                    break;
                case TestPort.PortNine:
                    selector.Port9 = true;
                    break;
                case TestPort.PortTen:
                    selector.Port10 = true;
                    break;
                case TestPort.PortEleven:
                    selector.Port11 = true;
                    break;
                case TestPort.PortTwelve:
                    selector.Port12 = true;
                    break;
                case TestPort.Off:
                    // Off has its own flag, so choosing no port is a selection like any other and
                    // is not the same as having every flag false.
                    selector.Off = true;
                    break;
            }
        }

        /// <summary>
        /// Turns a flag that has just become true into the matching Port value. Each branch
        /// compares e.Property against a static DependencyProperty field, which identifies the flag
        /// that changed.
        /// </summary>
        private static void OnPortSelectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PortSelector selector = (PortSelector)sender;
            // A flag dropping to false is ignored, so Port keeps its last value until another flag
            // is raised. Without this check, clearing Port1 would still reach the branch below and
            // set Port to PortOne.
            if (!(bool)e.NewValue)
            {
                return;
            }

            // This compares references. The registered DependencyProperty objects are unique per
            // name and owner, so this identifies the changed flag exactly.
            if (e.Property == Port1Property)
            {
                selector.Port = TestPort.PortOne;
            }
            else if (e.Property == Port2Property)
            {
                selector.Port = TestPort.PortTwo;
            }
            else if (e.Property == Port3Property)
            {
                selector.Port = TestPort.PortThree;
            }
            else if (e.Property == Port4Property)
            {
                selector.Port = TestPort.PortFour;
            }
            else if (e.Property == Port5Property)
            {
                selector.Port = TestPort.PortFive;
            }
            else if (e.Property == Port6Property)
            {
                selector.Port = TestPort.PortSix;
            }
            else if (e.Property == Port7Property)
            {
                selector.Port = TestPort.PortSeven;
            }
            else if (e.Property == Port8Property)
            {
                selector.Port = TestPort.PortEight;
            }
            else if (e.Property == Port9Property)
            {
                selector.Port = TestPort.PortNine;
            }
            else if (e.Property == Port10Property)
            {
                selector.Port = TestPort.PortTen;
            }
            else if (e.Property == Port11Property)
            {
                selector.Port = TestPort.PortEleven;
            }
            else if (e.Property == Port12Property)
            {
                selector.Port = TestPort.PortTwelve;
            }
            else
            {
                // Only OffProperty reaches this branch, because it is the sole flag registered
                // with this callback that has no earlier branch. For example, raising Off sets
                // Port to Off, and OnPortNumberChanged then finds Off already true, so nothing
                // further happens.
                selector.Port = TestPort.Off;
            }
        }
    }
}
