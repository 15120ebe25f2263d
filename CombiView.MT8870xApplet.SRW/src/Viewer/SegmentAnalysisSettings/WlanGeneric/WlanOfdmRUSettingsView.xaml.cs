/*
 * A WPF window that lists 74 resource units, each with a label and an MCS index combo box bound by
 * name to a matching view model property, plus a handler that copies the first unit's value to all
 * the others. The rows are built in code at construction, before any data context exists, so the
 * bindings resolve once a WlanOfdmRUSettingsViewModel is assigned. Assigning that view model also
 * gives it a close action that shuts this window. Closing the window hands activation back to its
 * owner.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.SegmentAnalysisSettings.WlanGeneric
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.ComponentModel;

    /// <summary>
    /// RU Settings Window.
    /// </summary>
    public partial class WlanOfdmRUSettingsView : Window
    {
        /// <summary>
        /// Initializes a new instance of the WlanOfdmRUSettingsView class.
        /// </summary>
        public WlanOfdmRUSettingsView()
        {
            // Initialize this window
            InitializeComponent();
            // Builds rows bound to MuMcsIndex0 through MuMcsIndex73; the builder is static and
            // generic, so the box type and the property prefix are supplied here.
            FillResourceUnits<RUComboBox>(this.ScrollView, "MuMcsIndex");

            // Subscribed after the rows are built; the handler runs on every later data context
            // change, including a change back to null, which it rejects with an exception.
            this.DataContextChanged += this.DataContextChangedHandler;
        }

        /// <summary>
        /// Handler for DataContextChanged event, typed the 'sender' argument for this window.
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e"> 
        /// The event data.
        /// </param>
        /// </summary>
        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast yields null both when no data context is set and when it has another
            // type, so both cases reach the exception below.
            WlanOfdmRUSettingsViewModel tempViewModel = this.DataContext as WlanOfdmRUSettingsViewModel;

            if (tempViewModel ==  null)
            {
                throw new InvalidCastException("The data context for the RU Settings is not the correct type.");
            }
            // An existing CloseAction is kept; only a missing one is replaced with a lambda that
            // closes this window, so the view model can close the window by invoking the action.
            if (tempViewModel.CloseAction == null)
            {
                tempViewModel.CloseAction = () => { this.Close(); };
            }        
        }

        /// <summary>
        /// Fills the scroll view with one MCS index box per resource unit, 0 to 73, each bound to the view model's
        /// property of that number.
        /// </summary>
        internal static void FillResourceUnits<TComboBox>(ScrollViewer scrollView, string propertyPrefix) where TComboBox : ComboBox, new()
        {
            // All rows go into one vertical StackPanel, which the scroll viewer scrolls as a
            // whole.
            StackPanel resourceUnits = new StackPanel();
            // 74 rows, indices 0 to 73; each row binds to the prefix plus its index, so the count
            // must match the numbered properties on the bound data context.
            for (int i = 0; i < 74; i++)
            {
                TComboBox mcsIndex = new TComboBox();
                // The path is the prefix with the index appended, so prefix "MuMcsIndex" and i = 5
                // give "MuMcsIndex5". SelectedItem binds two-way by default in WPF, so a choice in
                // the box writes back to that property on the inherited data context.
                mcsIndex.SetBinding(ComboBox.SelectedItemProperty, propertyPrefix + i);
                DockPanel resourceUnit = new DockPanel();
                // DockPanel docks the label to the left by default and lets its last child, the
                // combo box, fill the remaining width; MinWidth keeps labels such as "RU 5" and
                // "RU 73" aligned.
                resourceUnit.Children.Add(new Label { Content = string.Format("RU {0}", i), MinWidth = 60 });
                resourceUnit.Children.Add(mcsIndex);
                resourceUnits.Children.Add(resourceUnit);
            }

            // Assigning Content replaces whatever the scroll viewer held before, so calling this
            // again rebuilds the rows rather than adding to them.
            scrollView.Content = resourceUnits;
        }

        private void CopyRU(object sender, RoutedEventArgs e)
        {
            // Copies resource unit 0's MCS index to units 1 through 73. Each assignment reads
            // MuMcsIndex0 afresh, and that value stays the same throughout because it is never
            // assigned here.
            WlanOfdmRUSettingsViewModel tempViewModel = this.DataContext as WlanOfdmRUSettingsViewModel;

            tempViewModel.MuMcsIndex1 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex2 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex3 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex4 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex5 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex6 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex7 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex8 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex9 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex10 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex11 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex12 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex13 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex14 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex15 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex16 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex17 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex18 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex19 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex20 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex21 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex22 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex23 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex24 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex25 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex26 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex27 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex28 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex29 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex30 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex31 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex32 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex33 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex34 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex35 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex36 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex37 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex38 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex39 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex40 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex41 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex42 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex43 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex44 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex45 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex46 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex47 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex48 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex49 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex50 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex51 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex52 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex53 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex54 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex55 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex56 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex57 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex58 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex59 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex60 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex61 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex62 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex63 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex64 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex65 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex66 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex67 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex68 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex69 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex70 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex71 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex72 = tempViewModel.MuMcsIndex0;
            tempViewModel.MuMcsIndex73 = tempViewModel.MuMcsIndex0;
        }

        /// <summary>
        /// This function executes queued up WPF events by setting the priority of the window to Background
        /// </summary>
        private void DoEvents()
        {
            // Runs a nested message loop until queued work of higher priority than Background has
            // been processed; the frame keeps pumping messages until the callback below sets
            // Continue to false.
            DispatcherFrame dispFrame = new DispatcherFrame();

            DispatcherOperationCallback frameCallback = delegate(object obj)
                {
                    ((DispatcherFrame)obj).Continue = false;
                    return null;
                };

            // Queued at Background priority, so the dispatcher runs all pending items of higher
            // priority first; PushFrame then blocks here, processing them, until that callback
            // ends the frame.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, frameCallback, dispFrame);
            Dispatcher.PushFrame(dispFrame);
        }


        /// <summary>
        /// Handles MouseLeftButtonDown event of window
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event arguments</param>
        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by dragging anywhere on it; it is only valid
            // while the left button is down, which this handler's event guarantees.
            this.DragMove();
        }

        /// <summary>
        /// Window Closing event Handler
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event arguments</param>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            // Activating the owner returns focus to the window that opened this one; the close
            // itself is never cancelled here.
            if (this.Owner != null)
            {
                this.Owner.Activate();                
            }        
        }

        /// <summary>
        /// Handles Loaded event of window.
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event arguments</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
