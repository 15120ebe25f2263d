using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// A representation of a CombiView measurement displayed in CombiView's user
    /// interface.
    /// </summary>
    /// <seealso cref="Measurement"/>
    public class Measurement : Measurement<INumericResult>, IMeasurement
    {
        /// <summary>
        /// Holds All unless the full constructor or the setter supplies another value.
        /// </summary>
        private NumericResultPartType validNumericResultParts;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the Measurement class.
        /// </summary>
        /// <param name="name">The name of the measurement.</param>
        /// <param name="enabled">Whether the measurement should be initially enabled in the user interface.</param>
        /// <param name="hasGates">Whether the measurement will provide an option to allow gates to be configured.</param>
        /// <param name="gatesConfigurationCommand">The command used to configure the measurement's gates.</param>
        /// <param name="hasLimits">Whether the measurement will provide an option to allow limits to be configured.</param>
        /// <param name="limitsConfigurationCommand">The command used to configure the measurement's limits.</param>
        /// <param name="validNumericResultParts">The parts of a numeric result that are valid for this measurement.</param>
        public Measurement(string name, bool enabled, bool hasGates, System.Windows.Input.ICommand gatesConfigurationCommand, bool hasLimits, System.Windows.Input.ICommand limitsConfigurationCommand, NumericResultPartType validNumericResultParts)
            : base(name, enabled, hasGates, gatesConfigurationCommand, hasLimits, limitsConfigurationCommand)
        {
            // Listening to the results collection keeps HasNumericResults notifications in step
            // with every add, remove or reset. The handler is detached again in Dispose.
            INotifyCollectionChanged numericResultsCollection = Results;
            numericResultsCollection.CollectionChanged += this.NumericResultsCollectionChangedHandler;
            this.validNumericResultParts = validNumericResultParts;
        }

        /// <summary>
        /// Initializes a new instance of the Measurement class.
        /// </summary>
        /// <param name="name">The name of the measurement.</param>
        /// <param name="enabled">Whether the measurement should be initially enabled in the user interface.</param>
        public Measurement(string name, bool enabled)
            : this(name, enabled, false, null, false, null, NumericResultPartType.All)
        { }

        /// <summary>
        /// Initializes a new instance of the Measurement class.
        /// </summary>
        /// <param name="name">The name of the measurement.</param>
        public Measurement(string name)
            : this(name, false)
        { }

        /// <summary>
        /// Initializes a new instance of the Measurement class.
        /// </summary>
        public Measurement()
            : this(string.Empty)
        { }

        /// <summary>
        /// Gets whether numeric results are present for the measurement.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Set only needs to raise property changed event.")]
        public bool HasNumericResults
        {
            get
            {
                // The value is never stored here. It always reflects HasResults from the base
                // class.
                return this.HasResults;
            }

            // The assigned value is ignored, so every assignment raises a change notification,
            // even when the result count stays on the same side of zero.
            private set
            {
                this.OnPropertyChanged(() => this.HasNumericResults);
            }
        }

        /// <summary>
        /// Gets/sets the sub-result parts of numeric results that are valid for the
        /// measurement.
        /// </summary>
        public NumericResultPartType ValidNumericResultParts
        {
            get
            {
                return this.validNumericResultParts;
            }

            set
            {
                // Notifies only on an actual change.
                if (value != this.validNumericResultParts)
                {
                    this.validNumericResultParts = value;
                    this.OnPropertyChanged(() => this.ValidNumericResultParts);
                }
            }
        }

        /// <summary>
        /// Gets an observable collection of numeric results for the measurement.
        /// </summary>
        public ReadOnlyObservableCollection<INumericResult> NumericResults
        {
            get { return this.Results; }
        }

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally
        /// disposes the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Runs once, so a second call neither detaches the handler again nor disposes the base
            // twice.
            if (!this.disposed)
            {
                INotifyCollectionChanged numericResultsCollection = this.Results;
                // Detached whether or not disposing is true, and before the base is disposed.
                numericResultsCollection.CollectionChanged -=
                    this.NumericResultsCollectionChangedHandler;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        #region Event Handlers

        private void NumericResultsCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on every change to the results, so going from two results to three still raises
            // a notification for HasNumericResults.
            this.HasNumericResults = (this.Results.Count > 0);
        }

        #endregion
    }
}
