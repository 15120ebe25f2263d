using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Base class for classes that provide a CombiView plugin's user interface.
    /// </summary>
    public abstract class TestConfiguration : BindableObject, ITestConfiguration
    {
        private string name;
        private System.Guid uniqueIdentity;
        private bool isVisible;
        private ObservableCollection<IMeasurementBase> measurements;
        private ReadOnlyObservableCollection<IMeasurementBase> readOnlyMeasurements;
        private bool measurementsHaveResults;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the TestConfiguration class.
        /// </summary>
        protected TestConfiguration()
            : this(string.Empty, true)
        { }

        /// <summary>
        /// Initializes a new instance of the TestConfiguration class.
        /// </summary>
        /// <param name="name">A user friendly name for the user interface panel.</param>
        protected TestConfiguration(string name)
            : this(name, true)
        { }

        /// <summary>
        /// Initializes a new instance of the TestConfiguration class.
        /// </summary>
        /// <param name="name">A user friendly name for the user interface panel.</param>
        /// <param name="isVisible">Whether the user interface panel is initially visible.</param>
        protected TestConfiguration(string name, bool isVisible)
        {
            this.measurements = new ObservableCollection<IMeasurementBase>();
            // Callers only get this read-only view. Changes go through Add, Remove and Clear so
            // that handlers and MeasurementsHaveResults stay in step with the list.
            this.readOnlyMeasurements = new ReadOnlyObservableCollection<IMeasurementBase>(this.measurements);

            this.name = name;
            this.isVisible = isVisible;
            // There are no measurements yet, so there are no results.
            this.measurementsHaveResults = false;
            // Each instance gets a new identity. Derived classes may replace it through the
            // protected setter.
            this.uniqueIdentity = System.Guid.NewGuid();
        }

        #region ITestConfiguration, INotifyPropertyChanged, ICombiViewPanel and IDisposable members

        /// <summary>
        /// Gets a user friendly name for the user interface panel.
        /// </summary>
        [DoNotDisplay]
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets a unique identifier for the user interface panel.
        /// </summary>
        [DoNotDisplay]
        public System.Guid UniqueIdentity
        {
            get { return this.uniqueIdentity; }

            //The setter is protected so that it can be accessible by legacy plugins
            protected set { this.uniqueIdentity = value; }
        }

        /// <summary>
        /// Gets/sets whether the user interface panel should be displayed.
        /// </summary>
        [DoNotDisplay]
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                // Raises a change notification only when the value differs.
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    this.OnPropertyChanged(() => this.IsVisible);
                }
            }
        }

        /// <summary>
        /// Gets whether at least one of the measurements has results.
        /// </summary>
        [DoNotDisplay]
        public bool MeasurementsHaveResults
        {
            get { return this.measurementsHaveResults; }

            private set
            {
                // Notifies only on an actual change, so repeated recomputation with the same
                // outcome stays silent.
                if (this.measurementsHaveResults != value)
                {
                    this.measurementsHaveResults = value;
                    this.OnPropertyChanged(() => this.MeasurementsHaveResults);
                }
            }
        }

        /// <summary>
        /// Gets a collection of measurements.
        /// </summary>
        [DoNotDisplay]
        public ReadOnlyObservableCollection<IMeasurementBase> Measurements
        {
            get { return this.readOnlyMeasurements; }
        }

        /// <summary>
        /// Provides a WPF panel used to host the test configuration.
        /// </summary>
        /// <param name="hostingPanel">The WPF panel object used to host the configuration.</param>
        /// <remarks>
        /// This method is not part of the interface because older applets built
        /// against CombiView 2.0.0.0 or earlier versions do not implement it.
        /// It is however called by version 2.1.0.0 and later versions of
        /// CombiView.
        /// </remarks>
        public virtual void HostingPanelReference(Panel hostingPanel)
        { }

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally
        /// disposes the managed resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally
        /// disposes the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Runs once; later calls do nothing. The disposing flag is not read here, so
            // measurements are disposed either way. Only measurements still in the list are
            // disposed, so ones taken out earlier by Remove or Clear stay with their caller.
            if (!this.disposed)
            {
                // Walks backwards because each Remove shrinks the list. A forward index would skip
                // every other item.
                for (int count = this.measurements.Count - 1; count >= 0; count--)
                {
                    IMeasurementBase measurement = this.measurements[count];
                    // Each Remove recomputes MeasurementsHaveResults, so it ends false once the
                    // list is empty. The measurement is detached before it is disposed, so its
                    // disposal raises no update here.
                    this.Remove(measurement);

                    measurement.PropertyChanged -= this.MeasurementPropertyChangedHandler;
                    measurement.Dispose();
                }

                this.disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Adds a new measurement to the list of measurements.
        /// </summary>
        /// <param name="measurement">A CombiView measurement.</param>
        protected void Add(IMeasurementBase measurement)
        {
            // Adding the same measurement twice lists it twice with two subscriptions, and each
            // Remove takes off one of each. A null measurement throws here before the list
            // changes.
            measurement.PropertyChanged += this.MeasurementPropertyChangedHandler;
            this.measurements.Add(measurement);
            // Recomputed after the add, so the new measurement's current HasResults counts
            // straight away.
            this.DetermineIfMeasurementsHaveResults();
        }

        /// <summary>
        /// Adds a new measurement to the list of measurements.
        /// </summary>
        /// <param name="measurement">A CombiView measurement.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Required for older applets.")]
        protected void Add(IMeasurement measurement)
        {
            this.Add((IMeasurementBase)measurement);
        }

        /// <summary>
        /// Removes the specified measurement from the list of measurements.
        /// </summary>
        /// <param name="measurement">A CombiView measurement.</param>
        protected void Remove(IMeasurementBase measurement)
        {
            measurement.PropertyChanged -= this.MeasurementPropertyChangedHandler;
            // Removes the first occurrence only. A measurement that is not listed leaves the list
            // unchanged.
            this.measurements.Remove(measurement);
            this.DetermineIfMeasurementsHaveResults();
        }

        /// <summary>
        /// Removes the specified measurement from the list of measurements.
        /// </summary>
        /// <param name="measurement">A CombiView measurement.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Required for older applets.")]
        protected void Remove(IMeasurement measurement)
        {
            this.Remove((IMeasurementBase)measurement);
        }

        /// <summary>
        /// Removes all measurements from the configuration.
        /// </summary>
        protected void Clear()
        {
            // Handlers are detached first, while the list still names every measurement. The
            // measurements are not disposed.
            foreach (IMeasurementBase measurement in this.measurements)
            {
                measurement.PropertyChanged -= this.MeasurementPropertyChangedHandler;
            }

            this.measurements.Clear();
            // The list is now empty, so no recomputation is needed.
            this.MeasurementsHaveResults = false;
        }

        /// <summary>
        /// Sets the valid parts for all of the configuration's measurements that
        /// are able to produce numeric results.
        /// </summary>
        /// <param name="validParts">The sub-result parts that are valid for the measurements.</param>
        protected void SetValidPartsForNumericResults(NumericResultPartType validParts)
        {
            IMeasurement numericMeasurement;
            foreach (IMeasurementBase measurement in this.measurements)
            {
                // Measurements that do not implement IMeasurement are skipped.
                numericMeasurement = measurement as IMeasurement;
                if (numericMeasurement != null)
                {
                    numericMeasurement.ValidNumericResultParts = validParts;
                }
            }
        }

        #region Event Handlers

        private void DetermineIfMeasurementsHaveResults()
        {
            // An empty list short-cuts to false.
            if (this.measurements.Count == 0)
            {
                this.MeasurementsHaveResults = false;
                return;
            }

            // True when at least one non-null measurement reports HasResults.
            this.MeasurementsHaveResults = 
                this.measurements.Where(m => (m != null))
                                 .Any(m => m.HasResults);
        }

        private void MeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only HasResults changes, or a change of all properties (a null or empty name),
            // matter here. The comparison is ordinal and case-sensitive.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals("HasResults"))
            {
                this.DetermineIfMeasurementsHaveResults();
            }
        }

        #endregion
    }
}
