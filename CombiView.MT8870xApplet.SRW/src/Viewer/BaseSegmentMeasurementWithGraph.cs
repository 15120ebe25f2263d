/*
 * Wraps a segment measurement as a graph. The graph takes the measurement's identity and enabled
 * state. Two PropertyChanged handlers keep Enabled in step both ways. The graph refreshes its
 * numeric results whenever the measurement reports a property whose name ends in "Result". Derived
 * graphs use the protected helpers to clear, query and refresh those results, and to show
 * configuration dialogs either through the parent viewer or as a standalone window.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    public class BaseSegmentMeasurementWithGraph : BaseGraph
    {
        private bool disposed = false;
        private ISegmentMeasurement segmentMeasurement;
        private SRWViewer parentViewer;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="See redmine issue #7506")]
        protected BaseSegmentMeasurementWithGraph(string name, ISegmentMeasurement segmentMeasurement, GraphSize graphSize)
            : base(graphSize)
        {
            this.UniqueIdentity = segmentMeasurement.UniqueIdentity;
            this.parentViewer = null;
            this.Title = name;
            this.Name = name;
            this.segmentMeasurement = segmentMeasurement;
            // Enabled and Visible are copied before the handlers below are attached, so this first
            // assignment is not pushed back to the measurement.
            this.Enabled = this.segmentMeasurement.Enabled;
            this.Visible = this.segmentMeasurement.Enabled;
            // The axis range starts as the given graph size: Bottom becomes YMin and Top becomes
            // YMax.
            this.XMin = graphSize.Left;
            this.XMax = graphSize.Right;
            this.YMin = graphSize.Bottom;
            this.YMax = graphSize.Top;

            this.PropertyChanged += new PropertyChangedEventHandler(ViewerSegmentMeasurementPropertyChanged);
            this.segmentMeasurement.PropertyChanged += new PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);
        }


        public SRWViewer ParentViewer
        {
            get
            {
                return this.parentViewer;
            }

            set
            {
                this.parentViewer = value;
            }
        }

        protected ISegmentMeasurement SegmentMeasurement 
        {
            get
            {
                return this.segmentMeasurement;
            }
        }

        protected double XMin { get; set; }
        protected double XMax { get; set; }
        protected double YMin { get; set; }
        protected double YMax { get; set; }

        /// <summary>
        /// The disposed flag makes repeated calls a no-op, so the handlers are detached and the
        /// base is disposed only once. Detaching with new delegate instances works because
        /// delegates compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.PropertyChanged -= new PropertyChangedEventHandler(ViewerSegmentMeasurementPropertyChanged);
                this.segmentMeasurement.PropertyChanged -= new PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);

                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property name ending in "Result" triggers a refresh of every numeric result.
            if (e.PropertyName.EndsWith("Result"))
            {
                this.UpdateNumericResults();
            }
        }

        private void ViewerSegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Pushes the graph's Enabled value back to the measurement, so enabling or disabling
            // the graph turns the measurement on or off.
            if (e.PropertyName == "Enabled")
            {
                this.UpdateSRWSegmentMeasurement();
            }
        }

        protected void ClearNumericResults()
        {
            // The results are copied first so that removing them does not change the collection
            // being enumerated.
            List<BaseNumericResult> temp = new List<BaseNumericResult>();

            foreach (BaseNumericResult result in this.NumericResults)
            {
                temp.Add(result);
            }

            foreach (BaseNumericResult result in temp)
            {
                this.Remove(result);
            }
        }

        protected bool ResultExistsForGate(int gateNumber)
        {
            // The foreach variable type casts each entry, so every numeric result here must be a
            // GatedNumericResult. The first entry with a matching gate number returns true.
            foreach (GatedNumericResult result in this.NumericResults)
            {
                if (result.GateNumber == gateNumber)
                {
                    return true;
                }
            }

            return false;
        }

        protected virtual void UpdateNumericResults()
        {
            // Every numeric result must implement IUpdatableNumericResult for this cast to
            // succeed.
            foreach (IUpdatableNumericResult result in this.NumericResults)
            {
                result.Update();
            }
        }

        protected void OpenConfigurationDialog(System.Windows.Window configurationDialog)
        {
            // With a parent viewer, the parent shows the dialog. Otherwise the dialog is shown
            // modally and on top, and this call blocks until it closes.
            if (this.ParentViewer != null)
            {
                this.ParentViewer.ShowChildDialog(configurationDialog);
            }
            else
            {
                configurationDialog.Topmost = true;
                configurationDialog.ShowDialog();
            }
        }

        private void UpdateSRWSegmentMeasurement()
        {
            this.segmentMeasurement.Enabled = this.Enabled;
        }
    }
}
