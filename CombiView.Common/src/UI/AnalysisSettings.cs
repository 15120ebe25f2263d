using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Base class of an applet's analysis settings panel: the settings, the tests they drive, and
    /// the state of the panel's Apply and Display Results buttons.
    /// </summary>
    public abstract class AnalysisSettings : BindableObject, IAnalysisSettings
    {
        private string name;
        private Guid uniqueIdentity;
        private bool hasIndexNumber;
        private int indexNumber;
        private bool isEnabled;
        private bool hasApplyButton;
        private bool canApplySettings;
        private bool isBusy;
        private bool hasDisplayResultsButton;
        private bool hasResults;
        private ObservableCollection<ITestConfiguration> tests;
        private ReadOnlyObservableCollection<ITestConfiguration> readOnlyTests;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the AnalysisSettings class, with Apply and Display Results buttons.
        /// </summary>
        /// <param name="name">A user friendly name for the panel.</param>
        protected AnalysisSettings(string name)
            : this(name, true, true)
        { }

        /// <summary>
        /// Initializes a new instance of the AnalysisSettings class, with a Display Results button.
        /// </summary>
        /// <param name="name">A user friendly name for the panel.</param>
        /// <param name="hasApplyButton">Whether the panel has an Apply button.</param>
        protected AnalysisSettings(string name, bool hasApplyButton)
            : this(name, hasApplyButton, true)
        { }

        /// <summary>
        /// Initializes a new instance of the AnalysisSettings class.
        /// </summary>
        /// <param name="name">A user friendly name for the panel.</param>
        /// <param name="hasApplyButton">Whether the panel has an Apply button.</param>
        /// <param name="hasDisplayResultsButton">Whether the panel has a Display Results button.</param>
        protected AnalysisSettings(string name, bool hasApplyButton, bool hasDisplayResultsButton)
        {
            this.tests = new ObservableCollection<ITestConfiguration>();
            this.readOnlyTests = new ReadOnlyObservableCollection<ITestConfiguration>(this.tests);
            this.name = name;
            this.hasApplyButton = hasApplyButton;
            this.hasDisplayResultsButton = hasDisplayResultsButton;
            this.isEnabled = true;
            this.uniqueIdentity = Guid.NewGuid();
        }

        [DoNotDisplay]
        public string Name
        {
            get { return this.name; }
        }

        [DoNotDisplay]
        public Guid UniqueIdentity
        {
            get { return this.uniqueIdentity; }
            protected set { this.uniqueIdentity = value; }
        }

        [DoNotDisplay]
        public bool HasIndexNumber
        {
            get { return this.hasIndexNumber; }
            set { this.Set(ref this.hasIndexNumber, value, "HasIndexNumber"); }
        }

        [DoNotDisplay]
        public int IndexNumber
        {
            get { return this.indexNumber; }
            set { this.Set(ref this.indexNumber, value, "IndexNumber"); }
        }

        [DoNotDisplay]
        public ReadOnlyObservableCollection<ITestConfiguration> Tests
        {
            get { return this.readOnlyTests; }
        }

        [DoNotDisplay]
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.Set(ref this.isEnabled, value, "IsEnabled"); }
        }

        [DoNotDisplay]
        public bool HasApplyButton
        {
            get { return this.hasApplyButton; }
            protected set { this.Set(ref this.hasApplyButton, value, "HasApplyButton"); }
        }

        [DoNotDisplay]
        public bool CanApplySettings
        {
            get { return this.canApplySettings; }
            protected set { this.Set(ref this.canApplySettings, value, "CanApplySettings"); }
        }

        [DoNotDisplay]
        public bool IsBusy
        {
            get { return this.isBusy; }
            protected set { this.Set(ref this.isBusy, value, "IsBusy"); }
        }

        [DoNotDisplay]
        public bool HasDisplayResultsButton
        {
            get { return this.hasDisplayResultsButton; }
            protected set { this.Set(ref this.hasDisplayResultsButton, value, "HasDisplayResultsButton"); }
        }

        /// <summary>
        /// Gets whether the measurements of at least one test have results.
        /// </summary>
        [DoNotDisplay]
        public bool HasResults
        {
            get { return this.hasResults; }
            private set { this.Set(ref this.hasResults, value, "HasResults"); }
        }

        /// <summary>
        /// Applies the pending settings and returns whether they were applied; the base class has
        /// nothing pending.
        /// </summary>
        public virtual bool ApplySettings()
        {
            return true;
        }

        public virtual void HostingPanelReference(Panel hostingPanel)
        { }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the tests, once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                foreach (ITestConfiguration test in this.tests)
                {
                    test.PropertyChanged -= this.TestPropertyChangedHandler;
                    test.Dispose();
                }

                this.tests.Clear();
                this.disposed = true;
            }
        }

        /// <summary>
        /// Adds a test to the tests driven by these settings.
        /// </summary>
        protected void Add(ITestConfiguration test)
        {
            test.PropertyChanged += this.TestPropertyChangedHandler;
            this.tests.Add(test);
            this.HasResults = this.tests.Any(t => t.MeasurementsHaveResults);
        }

        private void TestPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MeasurementsHaveResults")
            {
                this.HasResults = this.tests.Any(t => t.MeasurementsHaveResults);
            }
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // Notifies only on an actual change of value.
            if (!Equals(field, value))
            {
                field = value;
                this.OnPropertyChanged(propertyName);
            }
        }
    }
}
