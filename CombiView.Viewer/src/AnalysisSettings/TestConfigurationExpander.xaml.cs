using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    /// <summary>
    /// Expander showing the measurements and parameters of a test configuration.
    /// </summary>
    public class TestConfigurationExpander : AutoControlsExpander
    {
        /// <summary>
        /// Class name of shared size group.
        /// </summary>
        private const string SharedSizeGroup = "TestConfigurationControlLabels";

        /// <summary>
        /// List of measurement selector controls for all measurements
        /// </summary>
        private IList<MeasurementSelector> measurementSelectors;

        /// <summary>
        /// Test configuration associated with this view
        /// </summary>
        private ITestConfiguration testConfiguration;

        /// <summary>
        /// Disposed flag.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationExpander" /> class.
        /// </summary>
        public TestConfigurationExpander()
        {
            // The style is looked up by resource key, which throws if the key cannot be resolved
            // from this control.
            expander.Style = (Style)FindResource("TestConfigurationExpanderStyle");
            measurementSelectors = new List<MeasurementSelector>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationExpander" /> class.
        /// </summary>
        /// <param name="testConfiguration">The associate Test configuration.</param>
        public TestConfigurationExpander(ITestConfiguration testConfiguration)
            : this()
        {
            this.testConfiguration = testConfiguration;
            Margin = new Thickness(3);

            Header = this.testConfiguration.Name;

            SetVisibility(this.testConfiguration.IsVisible);

            // Handlers are attached before the selectors are built, so a change made during
            // construction reaches the handlers while the selector list is still incomplete.
            ((INotifyCollectionChanged)this.testConfiguration.Measurements).CollectionChanged += MeasurementCollectionChanged;

            this.testConfiguration.PropertyChanged += TestConfigurationPropertyChanged;
            // add a selector for each measurement

            foreach (IMeasurementBase measurement in this.testConfiguration.Measurements)
            {
                var selector = new MeasurementSelector(measurement);
                measurementSelectors.Add(selector);
                AddControls(selector);
            }

            // The two separators bracket the gap between the measurement selectors and the
            // parameters, using a top margin and a bottom margin. Added measurements are inserted
            // relative to the selectors, so they always stay above these separators.
            AddControls(CreateSeparator(new Thickness(0, 3, 0, 0)));
            AddControls(CreateSeparator(new Thickness(0, 0, 0, 3)));

            // The shared size group name lines up the parameter labels across every control that
            // uses the same group.
            AddControls(new AutoParameterItemCollection(this.testConfiguration, SharedSizeGroup));

            AddContextMenu();
        }

        /// <summary>
        /// Enable all measurements.
        /// </summary>
        public void EnableAllMeasurements(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (MeasurementSelector selector in measurementSelectors)
            {
                selector.Enabled = true;
            }
        }

        /// <summary>
        /// Enable only the numeric measurements.
        /// </summary>
        public void EnableNumericMeasurements(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (MeasurementSelector selector in measurementSelectors)
            {
                // Non-numeric measurements are disabled explicitly rather than left unchanged, so
                // the result does not depend on the previous state.
                if (selector.IsNumeric())
                {
                    selector.Enabled = true;
                }
                else
                {
                    selector.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Disable all measurements.
        /// </summary>
        public void DisableAllMeasurements(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (MeasurementSelector selector in measurementSelectors)
            {
                selector.Enabled = false;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (testConfiguration != null)
                {
                    // These unsubscriptions mirror the ones made in the constructor. Without them
                    // the test configuration would keep this control alive and keep calling into
                    // it.
                    ((INotifyCollectionChanged)testConfiguration.Measurements).CollectionChanged -= MeasurementCollectionChanged;
                    testConfiguration.PropertyChanged -= TestConfigurationPropertyChanged;
                }

                // Every selector is removed from the panel and disposed before the base class is
                // disposed. The subscriptions are dropped first so that collection events cannot
                // reach a half-disposed control.
                RemoveMeasurement(0, measurementSelectors.Count);

                base.Dispose(disposing);

                // The disposed flag makes repeated calls do nothing.
                disposed = true;
            }
        }

        /// <summary>
        /// Create a seperator.
        /// </summary>
        /// <param name="margin">The margin.</param>
        /// <returns></returns>
        private static System.Windows.Controls.Separator CreateSeparator(Thickness margin)
        {
            return new System.Windows.Controls.Separator { Margin = margin };
        }

        /// <summary>
        /// Event handler for when a measurement has been added or removed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.</param>
        private void MeasurementCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AddNewMeasurementSelectors(e.NewStartingIndex, e.NewItems);
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset carries no old items, so all selectors are rebuilt from the collection.
                RemoveMeasurement(0, measurementSelectors.Count);
                AddNewMeasurementSelectors(0, testConfiguration.Measurements);
            }
            else
            {
                // Remaining actions remove the old items, then add any new items.
                RemoveMeasurement(e);
                if (e.NewItems != null)
                {
                    AddNewMeasurementSelectors(e.NewStartingIndex, e.NewItems);
                }
            }
        }

        /// <summary>
        /// Monitor for visibility change.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void TestConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsVisible":
                    // The visibility follows the sender's IsVisible value, so the control
                    // collapses, taking up no layout space, when the configuration is hidden.
                    SetVisibility(((ITestConfiguration)sender).IsVisible);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set the visibility of this control.
        /// </summary>
        /// <param name="isVisible">If true, set visibility.</param>
        private void SetVisibility(bool isVisible)
        {
            if (isVisible)
            {
                Visibility = Visibility.Visible;
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }
        }

        /// <summary> 
        /// Add a selector control to the measurement user interface. 
        /// </summary> 
        /// <param name="newStartingIndex">Container index.</param> 
        /// <param name="measurements">Non-null new measurement list.</param> 
        private void AddNewMeasurementSelectors(int newStartingIndex, IEnumerable measurements)
        {
            // Selectors are placed directly after the selector of the measurement just before the
            // insertion point, so they appear in the same order as the measurements. When no
            // selectors exist yet, insertion starts after the first child of the panel.
            var prevIndex = 0;

            if (measurementSelectors.Count > 0)
            {
                // An insert at index 0 is clamped to 0, which anchors on the first selector and
                // places the new ones after it rather than before it.
                prevIndex = newStartingIndex - 1;
                prevIndex = Math.Max(0, prevIndex);
                var prevSelector = measurementSelectors[prevIndex];
                // The list index is translated into a position among the panel's children, because
                // the panel also holds other controls. If the anchor selector is not in the panel,
                // IndexOf returns -1 and nothing is added.
                prevIndex = stackPanel.Children.IndexOf(prevSelector);
            }

            if (prevIndex >= 0)
            {
                var listIndex = newStartingIndex;
                foreach (IMeasurementBase measurement in measurements)
                {
                    var selector = new MeasurementSelector(measurement);
                    // New selectors are inserted at the measurement's index, so the list order
                    // matches the collection order that index-based removals rely on.
                    measurementSelectors.Insert(listIndex++, selector);
                    // The pre-increment places each new selector after the one inserted before it.
                    // For an anchor at child 2 with two new measurements, they go to children 3
                    // and 4.
                    stackPanel.Children.Insert(++prevIndex, selector);
                }
            }
        }

        /// <summary>
        /// Remove the selectors of the measurements removed from the collection.
        /// </summary>
        /// <param name="e">Event arguments.</param>        
        private void RemoveMeasurement(NotifyCollectionChangedEventArgs e)
        {
            // This assumes OldItems is non-null and that OldStartingIndex is a valid index into
            // the selector list.
            RemoveMeasurement(e.OldStartingIndex, e.OldItems.Count);
        }

        /// <summary>
        /// Remove an N number of measurements from start index.
        /// </summary>
        /// <param name="startingIndex">Index to start removing measurements.</param>
        /// <param name="count">Number of measurements to remove.</param>
        private void RemoveMeasurement(int startingIndex, int count)
        {
            IList<MeasurementSelector> old = new List<MeasurementSelector>();
            
            // remove all selectors.
            for(int i = 0; i < count; i++)
            {
                var selector = measurementSelectors[startingIndex + i];
                
                old.Add(selector);
                
                stackPanel.Children.Remove(selector);
            }

            // dispose all selectors.
            foreach (var selector in old)
            {
                // The list is searched by reference, so removal does not depend on the earlier
                // indices still being valid.
                measurementSelectors.Remove(selector);
                selector.Dispose();
            }                
        }

        /// <summary>
        /// Add context menu to open closed all measurements.
        /// </summary>
        private void AddContextMenu()
        {
            
            var contextMenu = new ContextMenu();

            var openItem = new MenuItem();
            openItem.Header = "Expand Measurements";
            openItem.Click += ParentRequestedOpenHandler;

            var closeItem = new MenuItem();
            closeItem.Header = "Close Measurements";
            closeItem.Click += ParentRequestedCloseHandler;

            var enableAllItem = new MenuItem();
            enableAllItem.Header = "Enable All Measurements";
            enableAllItem.Click += EnableAllMeasurements;

            var enableNumericItem = new MenuItem();
            enableNumericItem.Header = "Enable Numeric Measurements";
            enableNumericItem.Click += EnableNumericMeasurements;

            var disableAllItem = new MenuItem();
            disableAllItem.Header = "Disable All Measurements";
            disableAllItem.Click += DisableAllMeasurements;

            contextMenu.Items.Add(openItem);
            contextMenu.Items.Add(closeItem);

            contextMenu.Items.Add(new Separator());

            contextMenu.Items.Add(enableAllItem);
            contextMenu.Items.Add(enableNumericItem);
            contextMenu.Items.Add(disableAllItem);

            ContextMenu = contextMenu;

            ToolTip = "Right-click to access the measurements context menu.";
        }
    }
}
