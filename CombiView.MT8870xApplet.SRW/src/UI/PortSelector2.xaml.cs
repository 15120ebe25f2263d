/*
 * A WPF user control for choosing any combination of twelve test ports, or none, and turning that
 * choice into a comma-separated port string such as "PORT2,PORT10" or "OFF". Two kinds of state
 * sit side by side. The public bool fields checkbox1 to checkbox12 are written by the checkbox
 * handlers, the Port callbacks and the Update setter, and they are read by Get_OutputPort and the
 * Update getter. The CB1 to CB12 and OFF controls are set in code only by InitializeCheckboxes,
 * the Update setter and the handlers. The Port dependency property and the private Port1 to Port12
 * and Off properties call back into each other, so that picking a port through Port also marks its
 * field.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for PortSelector2.xaml
    /// </summary>
    public partial class PortSelector2 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Dependency property used for input port selection.
        /// </summary>
        public static readonly DependencyProperty PortProperty =
            DependencyProperty.Register("Port",
                typeof(Mt8870x.Driver.Types.TestPort),
                typeof(PortSelector2),
                new FrameworkPropertyMetadata(Mt8870x.Driver.Types.TestPort.Off,
                    new PropertyChangedCallback(OnPortNumberChanged)));

        /// <summary>
        /// Private bool dependency property for port 1, with a default of false. Every PortN
        /// property and Off share the OnPortSelectionChanged callback, which tells them apart by
        /// comparing e.Property with these static fields. Each field must therefore keep holding
        /// the object that Register returned. WPF raises the callback only when the effective value
        /// changes.
        /// </summary>
        private static DependencyProperty Port1Property =
            DependencyProperty.Register("Port1",
                typeof(bool),
                typeof(PortSelector2),
                new FrameworkPropertyMetadata(false,
                    new PropertyChangedCallback(OnPortSelectionChanged)));

        /// <summary>
        /// Port 2 counterpart of Port1Property, with the same default and callback.
        /// </summary>
        private static DependencyProperty Port2Property =
            DependencyProperty.Register("Port2",
                typeof(bool),
                typeof(PortSelector2),
                new FrameworkPropertyMetadata(false,
                    new PropertyChangedCallback(OnPortSelectionChanged)));

        /// <summary>
        /// Port 3 counterpart, registered the same way.
        /// </summary>
        private static DependencyProperty Port3Property =
            DependencyProperty.Register("Port3",
                typeof(bool),
                typeof(PortSelector2),
                new FrameworkPropertyMetadata(false,
                    new PropertyChangedCallback(OnPortSelectionChanged)));
        /// <summary>
        /// Ports 4 to 12 follow the same pattern: a bool defaulting to false, routed to
        /// OnPortSelectionChanged, and matched there by reference.
        /// </summary>
        private static DependencyProperty Port4Property =
           DependencyProperty.Register("Port4",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port5Property =
           DependencyProperty.Register("Port5",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port6Property =
           DependencyProperty.Register("Port6",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port7Property =
           DependencyProperty.Register("Port7",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port8Property =
           DependencyProperty.Register("Port8",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port9Property =
           DependencyProperty.Register("Port9",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port10Property =
           DependencyProperty.Register("Port10",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port11Property =
           DependencyProperty.Register("Port11",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        private static DependencyProperty Port12Property =
           DependencyProperty.Register("Port12",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));
        /// <summary>
        /// OnPortNumberChanged sets this true when Port becomes Off. OnPortSelectionChanged has no
        /// branch for it, so a change here only stores the value. No shown code sets it back to
        /// false.
        /// </summary>
        private static DependencyProperty OffProperty =
           DependencyProperty.Register("Off",
               typeof(bool),
               typeof(PortSelector2),
               new FrameworkPropertyMetadata(false,
                   new PropertyChangedCallback(OnPortSelectionChanged)));


        #region Public members
        //
        // Summary:
        //     Initializes a new instance of the Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.PortSelector2
        //     control.
        public PortSelector2()
            : base()
        {
            // InitializeComponent loads the XAML and assigns the named controls CB1 to CB12 and
            // OFF. InitializeCheckboxes reads those controls, so the two calls cannot be swapped.
            InitializeComponent();
            // Field initializers run before the constructor body, so at this point every checkbox
            // field is false and all twelve boxes are set unchecked.
            InitializeCheckboxes();
        }
        /// <summary>
        /// Scratch buffer shared by Get_OutputPort and the Update getter. Each of them resets it to
        /// an empty string before building, so a result never depends on an earlier call.
        /// </summary>
        private string outputport = ",OFF";

        /// <summary>
        /// Copies the twelve checkbox fields onto CB1 to CB12 one to one and leaves OFF as it is.
        /// It is public, so a caller can resync the boxes after Port or the fields change, because
        /// the Port callbacks update only the fields. Setting IsChecked to a different value raises
        /// that box's Checked or Unchecked event.
        /// </summary>
        public void InitializeCheckboxes()
        {
            this.CB1.IsChecked = checkbox1;
            this.CB2.IsChecked = checkbox2;
            this.CB3.IsChecked = checkbox3;
            this.CB4.IsChecked = checkbox4;
            this.CB5.IsChecked = checkbox5;
            this.CB6.IsChecked = checkbox6;
            this.CB7.IsChecked = checkbox7;
            this.CB8.IsChecked = checkbox8;
            this.CB9.IsChecked = checkbox9;
            this.CB10.IsChecked = checkbox10;
            this.CB11.IsChecked = checkbox11;
            this.CB12.IsChecked = checkbox12;
        }
 
        /// <summary>
        /// Mirror of CB1's state and the only input that Get_OutputPort and the Update getter read
        /// for port 1; checkbox2 to checkbox12 do the same for their boxes. A caller that writes
        /// these fields directly changes the output string, but the boxes do not change until
        /// InitializeCheckboxes runs.
        /// </summary>
        public bool checkbox1 = false;
        public bool checkbox2 = false;
        public bool checkbox3 = false;
        public bool checkbox4 = false;
        public bool checkbox5 = false;
        public bool checkbox6 = false;
        public bool checkbox7 = false;
        public bool checkbox8 = false;
        public bool checkbox9 = false;
        public bool checkbox10 = false;
        public bool checkbox11 = false;
        public bool checkbox12 = false;
        /// <summary>
        /// Routed-event handler for CB1. It records the box's state and then unchecks OFF, so OFF
        /// is never shown checked right after a port box becomes checked.
        /// </summary>
        private void cb1isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The cast from bool? throws InvalidOperationException if CB1 is in the indeterminate
            // (null) state. The same holds for every handler below.
            checkbox1 = (bool)CB1.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// Handler for CB1 being cleared. It records the state, then checks OFF only when none of
        /// the other eleven boxes is checked, so OFF comes back exactly when the last selected port
        /// is cleared.
        /// </summary>
        private void cb1isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox1 = (bool)CB1.IsChecked;
            // A box in the null state does not compare equal to false, so it counts as selected
            // and keeps OFF unchecked. Example: with CB1 and CB5 checked, clearing CB1 leaves OFF
            // alone, and clearing CB5 afterwards checks it.
            if ((CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// Same as cb1isChecked, applied to CB2 and checkbox2.
        /// </summary>
        private void cb2isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox2 = (bool)CB2.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// Same rule as cb1isUnChecked. Each unchecked handler tests all boxes except its own, here
        /// leaving out CB2.
        /// </summary>
        private void cb2isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox2 = (bool)CB2.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB3 version of the checked handler: it stores the state and clears OFF.
        /// </summary>
        private void cb3isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox3 = (bool)CB3.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB3 version of the unchecked handler. Its all-false test covers CB1, CB2 and CB4 to
        /// CB12.
        /// </summary>
        private void cb3isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox3 = (bool)CB3.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB4 checked handler, following the same pattern.
        /// </summary>
        private void cb4isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox4 = (bool)CB4.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB4 unchecked handler. OFF is rechecked only if the remaining eleven boxes are all
        /// false.
        /// </summary>
        private void cb4isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox4 = (bool)CB4.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB5 checked handler.
        /// </summary>
        private void cb5isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox5 = (bool)CB5.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB5 unchecked handler, with CB5 left out of the test.
        /// </summary>
        private void cb5isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox5 = (bool)CB5.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB6 checked handler.
        /// </summary>
        private void cb6isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox6 = (bool)CB6.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB6 unchecked handler.
        /// </summary>
        private void cb6isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox6 = (bool)CB6.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB7 checked handler.
        /// </summary>
        private void cb7isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox7 = (bool)CB7.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB7 unchecked handler.
        /// </summary>
        private void cb7isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox7 = (bool)CB7.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB8 checked handler.
        /// </summary>
        private void cb8isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox8 = (bool)CB8.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB8 unchecked handler.
        /// </summary>
        private void cb8isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox8 = (bool)CB8.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB9 checked handler.
        /// </summary>
        private void cb9isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox9 = (bool)CB9.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB9 unchecked handler.
        /// </summary>
        private void cb9isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox9 = (bool)CB9.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB10 checked handler.
        /// </summary>
        private void cb10isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox10 = (bool)CB10.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB10 unchecked handler.
        /// </summary>
        private void cb10isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox10 = (bool)CB10.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB11.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB11 checked handler.
        /// </summary>
        private void cb11isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox11 = (bool)CB11.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB11 unchecked handler.
        /// </summary>
        private void cb11isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox11 = (bool)CB11.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB12.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// CB12 checked handler, the last of the twelve.
        /// </summary>
        private void cb12isChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox12 = (bool)CB12.IsChecked;
            OFF.IsChecked = false;
        }
        /// <summary>
        /// CB12 unchecked handler. Its test covers CB1 to CB11.
        /// </summary>
        private void cb12isUnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            checkbox12 = (bool)CB12.IsChecked;
            if ((CB1.IsChecked == false)
            && (CB2.IsChecked == false)
            && (CB3.IsChecked == false)
            && (CB4.IsChecked == false)
            && (CB5.IsChecked == false)
            && (CB6.IsChecked == false)
            && (CB7.IsChecked == false)
            && (CB8.IsChecked == false)
            && (CB9.IsChecked == false)
            && (CB10.IsChecked == false)
            && (CB11.IsChecked == false))
            {
                OFF.IsChecked = true;
            }
        }
        /// <summary>
        /// Builds the port command from the fields, not from the boxes. Each true flag appends
        /// ",PORTn" in ascending order from 1 to 12, so the output order never depends on click
        /// order. Example: checkbox10 and checkbox2 both true gives ",PORT2,PORT10", which becomes
        /// "PORT2,PORT10". The Update getter uses the same algorithm.
        /// </summary>
        public void Get_OutputPort(out string cmd)
        {
            outputport = "";
            if (checkbox1 == true) {outputport = outputport + ",PORT1";}
            if (checkbox2 == true) {outputport = outputport + ",PORT2";}
            if (checkbox3 == true) {outputport = outputport + ",PORT3";}
            if (checkbox4 == true) {outputport = outputport + ",PORT4";}
            if (checkbox5 == true) {outputport = outputport + ",PORT5";}
            if (checkbox6 == true) {outputport = outputport + ",PORT6";}
            if (checkbox7 == true) {outputport = outputport + ",PORT7";}
            if (checkbox8 == true) {outputport = outputport + ",PORT8";}
            if (checkbox9 == true) {outputport = outputport + ",PORT9";}
            if (checkbox10 == true) {outputport = outputport + ",PORT10";}
            if (checkbox11 == true) {outputport = outputport + ",PORT11";}
            if (checkbox12 == true) {outputport = outputport + ",PORT12";}

            // An empty buffer means no flag was set, which gives "OFF". Otherwise Substring(1)
            // removes only the first comma, which every appended token starts with.
            if (outputport == "") {outputport = "OFF";}
            else
            {
                outputport = outputport.Substring(1);
            }
                       
            // The out parameter gets the same string that is left in outputport.
            cmd = outputport; 
        }


        /// <summary>
        /// Runs when Port's value changes, and not for the default Off at creation. It sets the
        /// matching private PortN property and checkbox field to true. All other flags and every CB
        /// box stay as they were, so moving Port from PortThree to PortFive leaves checkbox3 true
        /// as well.
        /// </summary>
        private static void OnPortNumberChanged(
                DependencyObject sender,
                DependencyPropertyChangedEventArgs e)
        {
            PortSelector2 selector = (PortSelector2)sender;
            switch ((Mt8870x.Driver.Types.TestPort)e.NewValue)
            {
                case Mt8870x.Driver.Types.TestPort.PortOne:
                    // Setting Port1 raises OnPortSelectionChanged, which writes Port back to
                    // PortOne. WPF raises no callback for an unchanged value, so the chain stops
                    // there.
                    selector.Port1 = true;
                    // The field is also set directly because Port1 may already be true, for
                    // example after Port went PortOne, PortTwo, PortOne. In that case the line
                    // above changes nothing and fires no callback.
                    selector.checkbox1 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortTwo:
                    selector.Port2 = true;
                    selector.checkbox2 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortThree:
                    selector.Port3 = true;
                    selector.checkbox3 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortFour:
                    selector.Port4 = true;
                    selector.checkbox4 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortFive:
                    selector.Port5 = true;
                    selector.checkbox5 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortSix:
                    selector.Port6 = true;
                    selector.checkbox6 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortSeven:
                    selector.Port7 = true;
                    selector.checkbox7 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortEight:
                    selector.Port8 = true;
                    selector.checkbox8 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortNine:
                    selector.Port9 = true;
                    selector.checkbox9 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortTen:
                    selector.Port10 = true;
                    selector.checkbox10 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortEleven:
                    selector.Port11 = true;
                    selector.checkbox11 = true;
                    break;
                case Mt8870x.Driver.Types.TestPort.PortTwelve:
                    selector.Port12 = true;
                    selector.checkbox12 = true;
                    break;
                // Off sets only the Off property. No port flag or field is cleared here.
                case Mt8870x.Driver.Types.TestPort.Off:
                    selector.Off = true;
                    break;
            }
        }

        /// <summary>
        /// Shared callback for Port1 to Port12 and Off. For port N it copies the new bool into
        /// checkboxN, then sets Port to that port when true or to Off when false. Example: Port7
        /// going false sets checkbox7 false and Port to Off, which in turn sets Off true through
        /// OnPortNumberChanged. A change to Off matches no branch and does nothing.
        /// </summary>
        private static void OnPortSelectionChanged(
                DependencyObject sender,
                DependencyPropertyChangedEventArgs e)
        {
            PortSelector2 selector = (PortSelector2)sender;
            // Every property routed here is registered as bool, so this unboxing cast matches the
            // stored value.
            bool selected = (bool)e.NewValue;
            if (e.Property == Port1Property)
            {
                selector.checkbox1 = selected;
                // Writing Port re-enters OnPortNumberChanged, which sets Port1 to true. That is a
                // no-op when Port1 is already true, so the recursion ends after one step.
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortOne : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port2Property)
            {
                selector.checkbox2 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortTwo : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port3Property)
            {
                selector.checkbox3 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortThree : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port4Property)
            {
                selector.checkbox4 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortFour : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port5Property)
            {
                selector.checkbox5 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortFive : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port6Property)
            {
                selector.checkbox6 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortSix : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port7Property)
            {
                selector.checkbox7 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortSeven : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port8Property)
            {
                selector.checkbox8 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortEight : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port9Property)
            {
                selector.checkbox9 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortNine : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port10Property)
            {
                selector.checkbox10 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortTen : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port11Property)
            {
                selector.checkbox11 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortEleven : Mt8870x.Driver.Types.TestPort.Off;
            }
            else if (e.Property == Port12Property)
            {
                selector.checkbox12 = selected;
                selector.Port = selected ? Mt8870x.Driver.Types.TestPort.PortTwelve : Mt8870x.Driver.Types.TestPort.Off;
            }
        }

        #endregion

        #region Public properties
        //
        // Summary:
        //     Specifies the port from the Rendalor.SELNOVAN.Mt8870x.Driver.Types.TestPort enumeration
        //     that is currently selected.
        public Rendalor.SELNOVAN.Mt8870x.Driver.Types.TestPort Port
        {
            // The getter reads through the dependency system, so the value may come from a binding
            // or a style as well as from the setter.
            get
            {
                Rendalor.SELNOVAN.Mt8870x.Driver.Types.TestPort port =
                    (Mt8870x.Driver.Types.TestPort)this.GetValue(PortProperty);
                return port;
            }
            set
            {
                // Bindings and XAML set PortProperty directly and skip this setter, so all
                // reactions live in OnPortNumberChanged and not here.
                this.SetValue(PortProperty, value);
            }
        }
        /// <summary>
        /// String view of the selection, in the same "PORT1,PORT3" or "OFF" format as
        /// Get_OutputPort. The getter reads the fields. The setter rewrites both the fields and the
        /// boxes, so setting a string read from the getter restores the same selection. Neither
        /// accessor touches Port, the PortN properties or OFF.
        /// </summary>
        public string Update
        {
            get
            {
                // This resets the shared buffer, so reading Update also overwrites outputport.
                outputport = "";
                if (checkbox1 == true) { outputport = outputport + ",PORT1"; }
                if (checkbox2 == true) { outputport = outputport + ",PORT2"; }
                if (checkbox3 == true) { outputport = outputport + ",PORT3"; }
                if (checkbox4 == true) { outputport = outputport + ",PORT4"; }
                if (checkbox5 == true) { outputport = outputport + ",PORT5"; }
                if (checkbox6 == true) { outputport = outputport + ",PORT6"; }
                if (checkbox7 == true) { outputport = outputport + ",PORT7"; }
                if (checkbox8 == true) { outputport = outputport + ",PORT8"; }
                if (checkbox9 == true) { outputport = outputport + ",PORT9"; }
                if (checkbox10 == true) { outputport = outputport + ",PORT10"; }
                if (checkbox11 == true) { outputport = outputport + ",PORT11"; }
                if (checkbox12 == true) { outputport = outputport + ",PORT12"; }

                if (outputport == "") { outputport = "OFF"; }
                else
                {
                    // This drops the leading comma of the first token, as in Get_OutputPort.
                    outputport = outputport.Substring(1);
                }


                return outputport;
            }
            set
            {
                // Every field and every box is cleared first, so the new string replaces the whole
                // selection instead of adding to it. "OFF", or a string with no known token,
                // leaves nothing selected. Clearing a checked box raises its Unchecked event.
                checkbox1 = false;
                checkbox2 = false;
                checkbox3 = false;
                checkbox4 = false;
                checkbox5 = false;
                checkbox6 = false;
                checkbox7 = false;
                checkbox8 = false;
                checkbox9 = false;
                checkbox10 = false;
                checkbox11 = false;
                checkbox12 = false;
                CB1.IsChecked = false;
                CB2.IsChecked = false;
                CB3.IsChecked = false;
                CB4.IsChecked = false;
                CB5.IsChecked = false;
                CB6.IsChecked = false;
                CB7.IsChecked = false;
                CB8.IsChecked = false;
                CB9.IsChecked = false;
                CB10.IsChecked = false;
                CB11.IsChecked = false;
                CB12.IsChecked = false;
                // A string shorter than six characters is treated as a single token: "OFF" or
                // "PORT1" to "PORT9". "PORT10" to "PORT12" are six characters long, so they go to
                // the split branch along with any list. A null value throws at Length.
                if (value.Length < 6)
                {
                    // For "OFF" the switch is skipped and everything stays cleared. Other short
                    // strings that match no case are ignored the same way.
                    if (value != "OFF")
                    {
                        switch (value)
                        {
                            case "PORT1":
                                checkbox1 = true;
                                CB1.IsChecked = true;
                                break;
                            case "PORT2":
                                checkbox2 = true;
                                CB2.IsChecked = true;
                                break;
                            case "PORT3":
                                checkbox3 = true;
                                CB3.IsChecked = true;
                                break;
                            case "PORT4":
                                checkbox4 = true;
                                CB4.IsChecked = true;
                                break;
                            case "PORT5":
                                checkbox5 = true;
                                CB5.IsChecked = true;
                                break;
                            case "PORT6":
                                checkbox6 = true;
                                CB6.IsChecked = true;
                                break;
                            case "PORT7":
                                checkbox7 = true;
                                CB7.IsChecked = true;
                                break;
                            case "PORT8":
                                checkbox8 = true;
                                CB8.IsChecked = true;
                                break;
                            case "PORT9":
                                checkbox9 = true;
                                CB9.IsChecked = true;
                                break;
                            case "PORT10":
                                checkbox10 = true;
                                CB10.IsChecked = true;
                                break;
                            case "PORT11":
                                checkbox11 = true;
                                CB11.IsChecked = true;
                                break;
                            case "PORT12":
                                checkbox12 = true;
                                CB12.IsChecked = true;
                                break;
                        }
                    }
                }
                else
                {
                    // Splits on commas only, with no trimming or case folding, so each token must
                    // match exactly. "PORT2,PORT10" selects ports 2 and 10, while "PORT2, PORT10"
                    // selects only port 2 because " PORT10" matches no case. Unknown tokens are
                    // skipped, repeated tokens set the same flag again, and "OFF" inside a list
                    // selects nothing.
                    string[] data = value.Split(',');
                    foreach (string item in data)
                    {
                        switch (item)
                        {
                            case "PORT1":
                                checkbox1 = true;
                                CB1.IsChecked = true;
                                break;
                            case "PORT2":
                                checkbox2 = true;
                                CB2.IsChecked = true;
                                break;
                            case "PORT3":
                                checkbox3 = true;
                                CB3.IsChecked = true;
                                break;
                            case "PORT4":
                                checkbox4 = true;
                                CB4.IsChecked = true;
                                break;
                            case "PORT5":
                                checkbox5 = true;
                                CB5.IsChecked = true;
                                break;
                            case "PORT6":
                                checkbox6 = true;
                                CB6.IsChecked = true;
                                break;
                            case "PORT7":
                                checkbox7 = true;
                                CB7.IsChecked = true;
                                break;
                            case "PORT8":
                                checkbox8 = true;
                                CB8.IsChecked = true;
                                break;
                            case "PORT9":
                                checkbox9 = true;
                                CB9.IsChecked = true;
                                break;
                            case "PORT10":
                                checkbox10 = true;
                                CB10.IsChecked = true;
                                break;
                            case "PORT11":
                                checkbox11 = true;
                                CB11.IsChecked = true;
                                break;
                            case "PORT12":
                                checkbox12 = true;
                                CB12.IsChecked = true;
                                break;
                        }
                    }
                }

            }
        }

        #endregion

        /// <summary>
        /// Private wrapper over Port1Property. OnPortNumberChanged sets it to mark port 1, and a
        /// changed value raises OnPortSelectionChanged.
        /// </summary>
        private bool Port1
        {
            get
            {
                return (bool)this.GetValue(Port1Property);
            }
            set
            {
                this.SetValue(Port1Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 2, working the same way as Port1.
        /// </summary>
        private bool Port2
        {
            get
            {
                return (bool)this.GetValue(Port2Property);
            }
            set
            {
                this.SetValue(Port2Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 3.
        /// </summary>
        private bool Port3
        {
            get
            {
                return (bool)this.GetValue(Port3Property);
            }
            set
            {
                this.SetValue(Port3Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 4.
        /// </summary>
        private bool Port4
        {
            get
            {
                return (bool)this.GetValue(Port4Property);
            }
            set
            {
                this.SetValue(Port4Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 5.
        /// </summary>
        private bool Port5
        {
            get
            {
                return (bool)this.GetValue(Port5Property);
            }
            set
            {
                this.SetValue(Port5Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 6.
        /// </summary>
        private bool Port6
        {
            get
            {
                return (bool)this.GetValue(Port6Property);
            }
            set
            {
                this.SetValue(Port6Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 7.
        /// </summary>
        private bool Port7
        {
            get
            {
                return (bool)this.GetValue(Port7Property);
            }
            set
            {
                this.SetValue(Port7Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 8.
        /// </summary>
        private bool Port8
        {
            get
            {
                return (bool)this.GetValue(Port8Property);
            }
            set
            {
                this.SetValue(Port8Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 9.
        /// </summary>
        private bool Port9
        {
            get
            {
                return (bool)this.GetValue(Port9Property);
            }
            set
            {
                this.SetValue(Port9Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 10.
        /// </summary>
        private bool Port10
        {
            get
            {
                return (bool)this.GetValue(Port10Property);
            }
            set
            {
                this.SetValue(Port10Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 11.
        /// </summary>
        private bool Port11
        {
            get
            {
                return (bool)this.GetValue(Port11Property);
            }
            set
            {
                this.SetValue(Port11Property, value);
            }
        }
        /// <summary>
        /// Wrapper for port 12, the last port wrapper.
        /// </summary>
        private bool Port12
        {
            get
            {
                return (bool)this.GetValue(Port12Property);
            }
            set
            {
                this.SetValue(Port12Property, value);
            }
        }
        /// <summary>
        /// Wrapper over OffProperty. OnPortNumberChanged sets it true when Port becomes Off.
        /// Writing it reaches OnPortSelectionChanged, which has no branch for it.
        /// </summary>
        private bool Off
        {
            get
            {
                return (bool)this.GetValue(OffProperty);
            }
            set
            {
                this.SetValue(OffProperty, value);
            }
        }
    }
}
