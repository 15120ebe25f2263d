/*
 * Code-behind for a window that edits the beMuMcsIndex0 to beMuMcsIndex73 values of a
 * WlanOfdmRUSettingsBEViewModel. The constructor fills ScrollView with BeRUComboBox controls
 * through a helper on WlanOfdmRUSettingsView, then waits for a data context. When a data context
 * arrives, it must be that view model, and the window gives it a CloseAction so the view model can
 * close the window. CopyRU copies the first value to all the others, the mouse handler lets the
 * window be dragged, and closing hands activation back to the owner.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.SegmentAnalysisSettings.WlanGeneric
{
    /// <summary>
    /// Interaction logic for WlanOfdmRUSettingsBEView.xaml
    /// </summary>
    public partial class WlanOfdmRUSettingsBEView : Window
    {
        public WlanOfdmRUSettingsBEView()
        {
            InitializeComponent();
            // The string matches the common start of the view-model properties beMuMcsIndex0
            // through beMuMcsIndex73 that CopyRU writes.
            WlanOfdmRUSettingsView.FillResourceUnits<BeRUComboBox>(ScrollView, "beMuMcsIndex");

            // The handler is attached after the controls are filled, so the view-model wiring
            // happens whenever a data context is assigned later.
            DataContextChanged += DataContextChangedHandler;
        }

        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            WlanOfdmRUSettingsBEViewModel viewModel = DataContext as WlanOfdmRUSettingsBEViewModel;
            // Any other type, and also a null DataContext such as when the context is cleared,
            // ends in InvalidCastException rather than leaving the window unbound.
            if (viewModel == null)
            {
                throw new InvalidCastException("The data context for the RU Settings is not the correct type.");
            }

            // An existing CloseAction is kept, so it is set to close this window only when the
            // view model has none yet.
            if (viewModel.CloseAction == null)
            {
                viewModel.CloseAction = () => Close();
            }
        }

        /// <summary>
        /// Copies resource unit 0's value into units 1 through 73 as 73 separate property sets, so
        /// all 74 end up equal; for example, if unit 0 holds 7, every unit becomes 7.
        /// </summary>
        private void CopyRU(object sender, RoutedEventArgs e)
        {
            WlanOfdmRUSettingsBEViewModel viewModel = DataContext as WlanOfdmRUSettingsBEViewModel;
            viewModel.beMuMcsIndex1 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex2 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex3 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex4 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex5 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex6 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex7 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex8 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex9 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex10 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex11 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex12 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex13 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex14 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex15 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex16 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex17 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex18 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex19 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex20 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex21 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex22 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex23 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex24 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex25 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex26 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex27 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex28 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex29 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex30 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex31 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex32 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex33 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex34 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex35 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex36 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex37 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex38 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex39 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex40 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex41 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex42 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex43 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex44 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex45 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex46 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex47 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex48 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex49 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex50 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex51 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex52 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex53 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex54 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex55 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex56 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex57 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex58 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex59 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex60 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex61 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex62 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex63 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex64 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex65 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex66 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex67 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex68 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex69 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex70 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex71 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex72 = viewModel.beMuMcsIndex0;
            viewModel.beMuMcsIndex73 = viewModel.beMuMcsIndex0;
        }

        private void DoEvents()
        {
            // Causes the binding to be updated in a timely manner.
            DispatcherFrame frame = new DispatcherFrame();
            // The callback is queued at Background priority and only ends the nested frame.
            // PushFrame keeps running the dispatcher loop until it does, so work queued at higher
            // priority, including data binding, is processed first.
            Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new DispatcherOperationCallback(delegate(object f) { ((DispatcherFrame)f).Continue = false; return null; }), frame);
            Dispatcher.PushFrame(frame);
        }

        private void WindowMouseLeftButtonDownHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button stays down; it is only valid during
            // a left-button press, which this handler provides.
            this.DragMove();
        }

        private void WindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Activation goes back to the owner window on closing; with no owner, nothing is
            // activated.
            if (Owner != null)
            {
                Owner.Activate();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
