using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    public partial class MeasurementSelector : IDisposable
    {
        /// <summary>
        /// Stays null for numeric-only measurements; every graph-related branch below keys off that
        /// null check.
        /// </summary>
        private IMeasurementBase measurement;
        private IGraph graph;

        private bool disposed;

        public MeasurementSelector()
        {
            InitializeComponent();
        }

        public MeasurementSelector(IMeasurementBase measurement) : this()
        {
            this.measurement = measurement;

            // The Configure* calls below read this field, so it has to be set before them.
            graph = measurement as IGraph;

            label.Content = measurement.Name;
            
            ConfigureMeasurementButton();
            ConfigureLimitsConfigurationButton();
            ConfigureGatesConfigurationButton();
            ConfigureGraphButton();

            if (graph != null)
            {
                // Subscribed last so the handler cannot run before the buttons are configured.
                // Dispose removes it.
                graph.ToggleGraphDisplay += ToggleGraphDisplayHandler;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are no-ops.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Only graph measurements are disabled and hidden on disposal. Numeric ones
                    // keep their Enabled value.
                    if (graph != null)
                    {
                        measurement.Enabled = false;
                        graph.Visible = false;
                        graph.ToggleGraphDisplay -= ToggleGraphDisplayHandler;
                    }

                    // Runs after the state changes above, and for numeric measurements too, so the
                    // command sees the final state.
                    CombiViewUICommands.DisplayGraph.Execute(measurement, this);

                    // Free any other managed objects here.
                    BindingOperations.ClearAllBindings(this.measurementButton);
                    BindingOperations.ClearAllBindings(this.limitsButton);
                    BindingOperations.ClearAllBindings(this.gatesButton);
                    BindingOperations.ClearAllBindings(this.graphButton);
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// The handler is chosen once from HasResults at construction. Results that arrive later do
        /// not rewire it.
        /// </summary>
        private void ConfigureMeasurementButton()
        {
            if (!measurement.HasResults && graph != null)
            {
                measurementButton.Click += NoResultsMeasurementButtonClick;
            }
            else
            {
                // The toggle sits inside selectButton. Without marking Click handled,
                // SelectButton_Click would run as well and flip Enabled straight back.
                measurementButton.Click += DontPropagateButtonClick;
            }

            var enabledBinding = new Binding("Enabled")
            {
                Source = measurement,
                Mode = BindingMode.TwoWay
            };
            // ToggleButton updates IsChecked before raising Click, so Enabled already holds the
            // new value when the Click handlers read it.
            measurementButton.SetBinding(ToggleButton.IsCheckedProperty, enabledBinding);
        }

        private void ConfigureGraphButton()
        {
            if (graph != null)
            {
                if (!measurement.HasResults)
                {
                    // The inner toggle reverses the enabled state. Its IsChecked binding to
                    // Visible is still applied below.
                    graphButton.Click += NoResultsGraphButtonClick;
                }
                else
                {
                    graphButton.Click += DontPropagateButtonClick;
                }

                var visibleBinding = new Binding("Visible")
                {
                    Source = graph,
                    Mode = BindingMode.TwoWay
                };
                graphButton.SetBinding(ToggleButton.IsCheckedProperty, visibleBinding);

                // Command bindings
                graphButton.Command = CombiViewUICommands.DisplayGraph;
                graphButton.CommandParameter = measurement;

                // Only graph measurements get a command on the row itself. Clicking a numeric row
                // just flips Enabled.
                selectButton.Command = CombiViewUICommands.DisplayGraph;
                selectButton.CommandParameter = measurement;
            }
            else
            {
                graphButton.Visibility = Visibility.Collapsed;
            }
        }

        private void ConfigureLimitsConfigurationButton()
        {
            var hasLimits = this.measurement as IMeasurementLimits;
            if (hasLimits != null)
            {
                // The button hides whenever HasLimits is false, and hides for good when the
                // measurement does not implement IMeasurementLimits.
                var limitsVisibiliyBinding = new Binding("HasLimits")
                {
                    Source = hasLimits,
                    Converter = new BooleanToVisibilityConverter(),
                    Mode = BindingMode.OneWay
                };
                limitsButton.SetBinding(VisibilityProperty, limitsVisibiliyBinding);

                // Command bindings
                limitsButton.Command = hasLimits.LimitsConfigurationCommand;
                limitsButton.CommandParameter = measurement;
            }
            else
            {
                limitsButton.Visibility = Visibility.Collapsed;
            }
        }

        private void ConfigureGatesConfigurationButton()
        {
            var hasGates = this.measurement as IMeasurementGates;
            if (hasGates != null)
            {
                // Same rule as the limits button: it is hidden while HasGates is false.
                var gatesVisibilityBinding = new Binding("HasGates")
                {
                    Source = hasGates,
                    Converter = new BooleanToVisibilityConverter(),
                    Mode = BindingMode.OneWay
                };
                gatesButton.SetBinding(VisibilityProperty, gatesVisibilityBinding);

                // Command bindings
                gatesButton.Command = hasGates.GatesConfigurationCommand;
                gatesButton.CommandParameter = measurement;
            }
            else
            {
                gatesButton.Visibility = Visibility.Collapsed;
            }
        }

        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the row toggles Enabled and keeps graph visibility equal to it. Handled
            // stops the click from reaching any containing button.
            measurement.Enabled = !measurement.Enabled;

            if (graph != null)
            {
                graph.Visible = measurement.Enabled;
            }
            
            e.Handled = true;
        }

        private void DontPropagateButtonClick(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void NoResultsMeasurementButtonClick(object sender, RoutedEventArgs e)
        {
            // Normally, the measurement is registered with the measurement graph. It becomes visible
            // when the measurement has results and the measurement is enabled.
            // But when there are no results, we must force the visible property on the graph.
            graph.Visible = measurement.Enabled;

            // Since there are no results, we must also force a display graph command.
            CombiViewUICommands.DisplayGraph.Execute(measurement, this);

            e.Handled = true;
        }

        private void ToggleGraphDisplayHandler(object sender, EventArgs e)
        {
            // Normally, the measurement is registered with the measurement graph. It becomes visible
            // when the measurement has results and the measurement is enabled.
            // Possible case is when there are no results and we re-enter an error factor flow.
            graph.Visible = measurement.Enabled;

            // This is required in the case of a display graph toggle request coming in from an instrument control toolbar.
            // Forcing a start display graph will put the tool tip in the correct 'state' for the measurement.
            CombiViewUICommands.DisplayGraph.Execute(measurement, this);
        }

        /// <summary>
        /// Used only for graph measurements without results.
        /// </summary>
        private void NoResultsGraphButtonClick(object sender, RoutedEventArgs e)
        {
            // Toggle the enable button  
            measurement.Enabled = !measurement.Enabled;

            e.Handled = true;
        }

        #region Properties

        /// <summary>
        /// Changing Enabled from code must have the same effect as a UI click. Setting the current
        /// value again does nothing.
        /// </summary>
        public bool Enabled
        {
            get { return measurement.Enabled; }
            set
            {
                if (measurement.Enabled != value)
                {
                    // We need to simulate a change from the UI, rather than just change the property,
                    // because the associated graph 'Visible' property has to be set.
                    
                    /* A fix for SR 13381 - Sweeps scale doesn't change when measurements selection is changed via remote program */
                    // We also need to update the Measurement visibility binding. Otherwise, the 'sweep' vs
                    // 'numeric result' layout of the summary graph will not work when it is initialized/changed.
                    measurement.Enabled = value;

                    // A numeric measurement only has Enabled changed and issues no DisplayGraph.
                    if (graph != null)
                    {
                        graph.Visible = measurement.Enabled;

                        CombiViewUICommands.DisplayGraph.Execute(measurement, this);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// True exactly when the measurement does not implement IGraph.
        /// </summary>
        public bool IsNumeric()
        {
            return graph == null;
        }

    }
}
