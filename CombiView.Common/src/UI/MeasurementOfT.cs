/*
 * Holds one named measurement for data binding, with an enabled flag, optional gate and limit
 * configuration commands, and a list of results. Subclasses fill the results through protected
 * Add, Remove and Clear, and the class shows them to others only through a read-only wrapper over
 * the same collection. Each change to that collection re-derives HasResults, which notifies only
 * when it flips. Dispose detaches that handler, so HasResults stops following the results from
 * then on.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Collections.Specialized;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    public class Measurement<TMeasurementResult> : BindableObject, IMeasurement<TMeasurementResult>
        where TMeasurementResult : IMeasurementResult
    {
        #region Constructors
        /// <summary>
        /// Full constructor that the other three chain into. A new GUID is drawn here, so every
        /// instance gets a distinct identity, whichever constructor is used.
        /// </summary>
        public Measurement(string name, bool enabled, 
            bool hasGates, ICommand gatesConfigurationCommand,
            bool hasLimits, ICommand limitsConfigurationCommand)
        {
            this.name = name;
            this.enabled = enabled;
            this.hasGates = hasGates;
            this.gatesConfigurationCommand = gatesConfigurationCommand;
            this.hasLimits = hasLimits;
            this.limitsConfigurationCommand = limitsConfigurationCommand;
            this.results = new ObservableCollection<TMeasurementResult>();
            // The handler is attached before any result can be added, so HasResults starts false
            // and matches the empty collection.
            this.results.CollectionChanged += ResultsCollectionChangedHandler;
            // The wrapper reads the same collection, so callers see each later Add, Remove or
            // Clear but cannot change the results themselves.
            this.readOnlyResults = new ReadOnlyObservableCollection<TMeasurementResult>(this.results);
            this.uniqueIdentity = Guid.NewGuid();
        }

        /// <summary>
        /// Builds a measurement with no gates and no limits, and null commands for both.
        /// </summary>
        public Measurement(string name, bool enabled)
            : this(name, enabled, false, null, false, null)
        {
        }

        public Measurement(string name)
            : this(name, false)
        {
        }

        /// <summary>
        /// The parameterless form ends with an empty name and a disabled measurement.
        /// </summary>
        public Measurement()
            : this(string.Empty)
        {
        }
        #endregion

        #region IMeasurementBase
        public string Name
        {
            get => this.name;

            protected set
            {
                // A change notification goes out only on a real change, so assigning the current
                // name again raises nothing.
                if (this.name != value)
                {
                    this.name = value;
                    OnPropertyChanged(() => this.Name);
                }
            }
        }

        public Guid UniqueIdentity 
        { 
            get => this.uniqueIdentity;

            protected set => this.uniqueIdentity = value;
        }

        public bool Enabled
        {
            get => this.enabled;
            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    OnPropertyChanged(() => this.Enabled);
                }
            }
        }
        #endregion

        #region IMeasurementGates
        public bool HasGates
        {
            get => this.hasGates;

            protected set
            {
                if (value != hasGates)
                {
                    this.hasGates = value;
                    OnPropertyChanged(() => this.HasGates);
                }
            }
        }

        public ICommand GatesConfigurationCommand
        {
            get => this.gatesConfigurationCommand;

            protected set
            {
                // For an interface type, != compares references, so only a different command
                // object raises a notification.
                if (value != this.gatesConfigurationCommand)
                {
                    this.gatesConfigurationCommand = value;
                    OnPropertyChanged(() => this.GatesConfigurationCommand);
                }
            }
        }
        #endregion

        #region IMeasurementLimits
        public bool HasLimits
        {
            get => this.hasLimits;

            protected set
            {
                if (value != this.hasLimits)
                {
                    this.hasLimits = value;
                    OnPropertyChanged(() => this.HasLimits);
                }
            }
        }

        public ICommand LimitsConfigurationCommand
        {
            get => this.limitsConfigurationCommand;

            protected set
            {
                if (value != this.limitsConfigurationCommand)
                {
                    this.limitsConfigurationCommand = value;
                    OnPropertyChanged(() => this.LimitsConfigurationCommand);
                }
            }
        }
        #endregion

        #region IMeasurement
        /// <summary>
        /// Derived from the result count by the collection handler. For example, the first Add
        /// takes the count from 0 to 1 and raises one notification, a second Add leaves it true and
        /// raises nothing, and Clear brings it back to false.
        /// </summary>
        public bool HasResults
        {
            get => this.hasResults;

            protected set
            {
                if (this.hasResults != value)
                {
                    this.hasResults = value;
                    OnPropertyChanged(() => this.HasResults);
                }
            }
        }

        public ReadOnlyObservableCollection<TMeasurementResult> Results => this.readOnlyResults;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The handler is detached whatever the value of disposing, and the disposed flag makes
        /// later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.results.CollectionChanged -= ResultsCollectionChangedHandler;
                this.disposed = true;
            }
        }

        protected void Add(TMeasurementResult result)
        {
            this.results.Add(result);
        }

        protected void Remove(TMeasurementResult result)
        {
            // If the item is not in the collection, nothing is removed and no change event fires,
            // so HasResults keeps its value.
            this.results.Remove(result);
        }

        protected void Clear()
        {
            this.results.Clear();
        }
		#endregion

		#region Event Handlers
        private void ResultsCollectionChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Runs on adds, removes, replaces and resets alike, because it reads the count again
            // instead of inspecting the event arguments.
            this.HasResults = this.results.Count > 0;
        }
        #endregion

        #region Fields
        private string name;
        private Guid uniqueIdentity;
        private bool enabled;
        private bool hasGates;
        private ICommand gatesConfigurationCommand;
        private bool hasLimits;
        private ICommand limitsConfigurationCommand;
        private ObservableCollection<TMeasurementResult> results;
        private ReadOnlyObservableCollection<TMeasurementResult> readOnlyResults;
        private bool hasResults;
        private bool disposed;
        #endregion
    }
}
