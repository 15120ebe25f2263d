/*
 * Keeps the slave analyses of a true MIMO 80+80 master and mirrors each slave measurement's
 * Enabled state onto the master. AddMimoSlave stores the slave, registers its segment with the
 * master segment and subscribes to every measurement of the slave. An "Enabled" change is then
 * located by test and measurement index and copied to the master's measurement at the same
 * position. Dispose detaches those subscriptions for the slaves still in the list before the base
 * teardown runs.
 */
using System;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public abstract class Wlan80_80TMimoMasterAnalysis : Wlan80_80TMimoAnalysis
    {
        /// <summary>
        /// Starts empty; AddMimoSlave fills it and ClearMimoSlaves empties it.
        /// </summary>
        private Collection<Wlan80_80TMimoSlaveAnalysis> slaveSettings = new Collection<Wlan80_80TMimoSlaveAnalysis>();

        public Wlan80_80TMimoMasterAnalysis(string name, Wlan80_80BaseSegment wlan80_80Segment)
            : base(name, wlan80_80Segment)
        {
        }

        internal Collection<Wlan80_80TMimoSlaveAnalysis> Slaves
        {
            get { return this.slaveSettings; }
        }

        /// <summary>
        /// Gets the slot number of the Mt8870x being used to provide the master segment's instrument. The value returned is not specific to any
        /// particular subrack.
        /// </summary>
        internal int MainframeSlotNumber
        {
            get
            {
                // Follows a chain of casts from the segment to its driver identity; if any link is
                // of another type, an InvalidCastException is thrown.
                return ((MU887000xIdentity)((Mt8870x.Driver.Mt8870x)((CaptureSegment)this.Segment).Mt8870xSrw).Identity).MainframeSlotNumber;
            }
        }

        public void AddMimoSlave(Wlan80_80TMimoSlaveAnalysis slaveSettings)
        {
            // The slave is stored before its handlers are attached, so Dispose can find it and
            // detach them.
            this.slaveSettings.Add(slaveSettings);
            (this.Segment as Wlan80_80TMimoMasterSegment).AddSlaveSegment(slaveSettings.Segment as Wlan80_80TMimoSlaveSegment);

            foreach (ITestConfiguration testSet in slaveSettings.Tests)
            {
                foreach (IMeasurementBase m in testSet.Measurements)
                {
                    m.PropertyChanged += this.SlaveMeasurementPropertyChangedHandler;
                }
            }
        }

        public void ClearMimoSlaves()
        {
            // Only the list is emptied; the master segment and the measurement subscriptions are
            // not changed here, and Dispose no longer visits these slaves.
            this.slaveSettings.Clear();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            foreach (Wlan80_80TMimoSlaveAnalysis settings in this.slaveSettings)
            {
                foreach (ITestConfiguration testSet in settings.Tests)
                {
                    foreach (IMeasurementBase m in testSet.Measurements)
                    {
                        m.PropertyChanged -= this.SlaveMeasurementPropertyChangedHandler;
                    }
                }
            }

            // Runs after the slave handlers are removed, so the base classes can then detach their
            // own handlers and dispose their settings.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the PropertyChanged event of the MeasurementInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void SlaveMeasurementPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.UpdateMeasurementEnabled((IMeasurementBase)sender);
            }
        }

        /// <summary>
        /// Updates the measurement enabled.
        /// </summary>
        /// <param name="updatedMeasurement">The updated measurement.</param>
        private void UpdateMeasurementEnabled(IMeasurementBase updatedMeasurement)
        {
            bool isDone = false;
            foreach (Wlan80_80TMimoSlaveAnalysis settings in this.slaveSettings)
            {
                for (int testIndex = 0; testIndex < settings.Tests.Count; testIndex++)
                {
                    if (settings.Tests[testIndex].Measurements.Contains(updatedMeasurement))
                    {
                        int measurementIndex = settings.Tests[testIndex].Measurements.IndexOf(updatedMeasurement);
                        // Assumes the master's tests mirror the slave's layout, so a slave
                        // measurement at test 1, index 2 updates the master's
                        // Tests[1].Measurements[2].
                        IMeasurementBase measurementToUpdate = this.Tests[testIndex].Measurements[measurementIndex];

                        // Writing only when the values differ avoids raising a change on the
                        // master's measurement for a value it already has.
                        if (measurementToUpdate.Enabled != updatedMeasurement.Enabled)
                        {
                            measurementToUpdate.Enabled = updatedMeasurement.Enabled;

                            // The graph toggle runs only when the slave measurement implements
                            // IGraph; the master's measurement is then cast to
                            // BaseSegmentMeasurementWithGraph.
                            IGraph updatedGraph = updatedMeasurement as IGraph;
                            if (updatedGraph != null)
                            {
                                ((BaseSegmentMeasurementWithGraph)measurementToUpdate).OnToggleGraphDisplay(EventArgs.Empty);
                            }
                        }

                        // The first slave that holds the measurement ends both loops, so at most
                        // one master measurement changes per notification.
                        isDone = true;
                        break;
                    }
                }

                if (isDone)
                {
                    break;
                }
            }
        }
    }
}
