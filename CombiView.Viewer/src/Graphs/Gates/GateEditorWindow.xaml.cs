/*
 * Lets the user edit a gate's offset and width in a window whose entry boxes write straight into
 * the given GateInfo while the user types. A copy taken when the window opens keeps the starting
 * values, so Cancel can write them back; OK only closes the window, keeping whatever was entered.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Gates
{
    public partial class GateEditorWindow : Window
    {
        private GateInfo gateInfo;
        /// <summary>
        /// Snapshot of the gate as it was when the window opened; Cancel restores only its Offset
        /// and Width.
        /// </summary>
        private GateInfo originalGateInfo;

        public GateEditorWindow()
        {
            InitializeComponent();
        }

		public GateEditorWindow(GateInfo gateInfo) : this()
        {
            this.gateInfo = gateInfo;
            titleLabel.Content = "Edit Gate " + this.gateInfo.Name;
            // Copied before the bindings are set up, so the snapshot holds the values the window
            // opened with.
            originalGateInfo = new GateInfo(this.gateInfo);

            SetEntryBoxBinding(offsetEntryBox, "Offset");
            SetEntryBoxBinding(widthEntryBox, "Width");
            SetUnitsLabelBinding(offsetUnits, "Units");
            SetUnitsLabelBinding(widthUnits, "Units");
        }

        private void SetEntryBoxBinding(DoubleNumericEntryBox entryBox, string propertyName)
        {
            Binding offsetBinding = new Binding(propertyName);
            offsetBinding.Source = gateInfo;
            offsetBinding.Mode = BindingMode.TwoWay;
            // Each change of the entry box value is pushed to gateInfo at once, not when the box
            // loses focus.
            offsetBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            entryBox.SetBinding(DoubleNumericEntryBox.ValueProperty, offsetBinding);
        }

        private void SetUnitsLabelBinding(System.Windows.Controls.Label unitsLabel, string propertyName)
        {
            Binding unitsBinding = new Binding(propertyName);
            unitsBinding.Source = gateInfo;
            unitsBinding.Mode = BindingMode.OneWay;
            unitsLabel.SetBinding(System.Windows.Controls.Label.ContentProperty, unitsBinding);
        }

        #region Window Event Handlers

        private void WindowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down; this lets the window be dragged from where
            // it is clicked.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        #region Button Event Handlers

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Restore the original coordinates.
            gateInfo.Offset = originalGateInfo.Offset;
            gateInfo.Width = originalGateInfo.Width;
            this.Close();
        }

        #endregion

        #endregion
    }
}
