/*
 * Links one segment measurement to a set of measurement gates and keeps, for each gate, a flag
 * saying whether the gate is assigned to that measurement on the instrument. Each gate is paired
 * with a MeasurementGateAssignment. ReadSettings copies the assigned flags from the command
 * group's status, and ApplySettings sends changed flags back as add-gate or remove-gate calls.
 * Change events from gates and assignments are raised again from this object, so a bound view only
 * has to listen here. Initialize pairs assignments with gates by index, so both lists must be in
 * the same order and the gate list must be at least as long.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class MeasurementGateConfiguration : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null after the parameterless constructor until Initialize runs, so calling
        /// ReadSettings or ApplySettings before that throws a NullReferenceException.
        /// </summary>
        [NonSerialized]
        private GateAssignmentCommandGroup gateAssignmentCommandGroup;

        private SegmentMeasurement measurement;
        [NonSerialized]
        private string title;
        /// <summary>
        /// When the full constructor builds it, this list holds one assignment per gate, in the
        /// same order as the gates.
        /// </summary>
        private ObservableCollection<MeasurementGateAssignment> measurementGateAssignments;
        private ObservableCollection<MeasurementGate> measurementGates;

        public event PropertyChangedEventHandler PropertyChanged;


        #region "Constructors"

        public MeasurementGateConfiguration()
        {
            this.measurement = null;
            this.measurementGates = null;
            // Starts empty rather than null, so Initialize's loop over Count runs zero times until
            // assignments are supplied through the GateAssignments setter.
            this.measurementGateAssignments = new ObservableCollection<MeasurementGateAssignment>();
            this.gateAssignmentCommandGroup = null;
        }

        public MeasurementGateConfiguration(SegmentMeasurement measurement, GateAssignmentCommandGroup gateAssignmentCommandGroup, ObservableCollection<MeasurementGate> measurementGates, string title)
        {
            this.measurement = measurement;
            this.measurementGates = measurementGates;
            this.measurementGateAssignments = new ObservableCollection<MeasurementGateAssignment>();
            this.gateAssignmentCommandGroup = gateAssignmentCommandGroup;
            this.title = title;
            // Subscribes to every gate and creates its matching assignment; a null gate list
            // throws here, because foreach over null fails.
            this.AddGateAssignments(measurementGates);
        }

        #endregion

        #region "Properties"

        public ObservableCollection<MeasurementGateAssignment> GateAssignments
        {
            get
            {
                return this.measurementGateAssignments;
            }

            set
            {
                this.measurementGateAssignments = value;
            }
        }

        public ObservableCollection<MeasurementGate> Gates
        {
            get
            {
                return this.measurementGates;
            }

            set
            {
                this.measurementGates = value;
            }
        }

        /// <summary>
        /// Joins the non-empty errors of all gates, one per line; for gates with errors "A" and "B"
        /// the result is "A\r\nB". It is empty when the gate list is null or no gate reports an
        /// error.
        /// </summary>
        public string Error
        {
            get
            {
                string errors = string.Empty;

                if (this.measurementGates != null)
                {
                    foreach (MeasurementGate gate in this.measurementGates)
                    {
                        string error = gate.Error;

                        if (!string.IsNullOrEmpty(error))
                        {
                            errors += string.Format("{0}\r\n", error);
                        }
                    }
                }

                // Removes every trailing CR and LF character, including any that end the last
                // gate's own error text, not just the final separator.
                return errors.TrimEnd(new char[] { '\r', '\n' });
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
        }
        #endregion

        #region "Methods"

        public void Initialize(SegmentMeasurement measurement, GateAssignmentCommandGroup gateAssignmentCommandGroup, ObservableCollection<MeasurementGate> measurementGates, string title)
        {
            this.measurement = measurement;
            this.measurementGates = measurementGates;
            this.gateAssignmentCommandGroup = gateAssignmentCommandGroup;
            this.title = title;

            // Assignment i is paired with gate i; if there are fewer gates than assignments, the
            // indexer throws ArgumentOutOfRangeException. Each call adds new handlers, so calling
            // Initialize twice makes every change notification fire twice.
            for (int index = 0; index < this.measurementGateAssignments.Count; index++)
            {
                this.measurementGateAssignments[index].Initialize(this.measurement, this.measurementGates[index]);
                this.measurementGateAssignments[index].PropertyChanged += new PropertyChangedEventHandler(this.GateAssignmentPropertyChanged);
            }

            // Requires a non-null gate list; the full constructor already subscribed these gates,
            // so Initialize is meant for instances built with the parameterless constructor.
            for (int index = 0; index < this.measurementGates.Count; index++)
            {
                this.measurementGates[index].PropertyChanged += new PropertyChangedEventHandler(this.GatePropertyChanged);
            }
        }

        public void ReadSettings()
        {
            Rendalor.SELNOVAN.SRWireless.Common.GateAssignmentStatus status = this.gateAssignmentCommandGroup.Status;

            foreach (MeasurementGateAssignment measurementGateAssignment in this.measurementGateAssignments)
            {
                // Only gate numbers 1 to 8 have status flags; an assignment with any other number
                // keeps its current Assigned value.
                switch (measurementGateAssignment.Gate.Number)
                {
                    case 1:
                        measurementGateAssignment.Assigned = status.Gate1Assigned;
                        break;
                    case 2:
                        measurementGateAssignment.Assigned = status.Gate2Assigned;
                        break;
                    case 3:
                        measurementGateAssignment.Assigned = status.Gate3Assigned;
                        break;
                    case 4:
                        measurementGateAssignment.Assigned = status.Gate4Assigned;
                        break;
                    case 5:
                        measurementGateAssignment.Assigned = status.Gate5Assigned;
                        break;
                    case 6:
                        measurementGateAssignment.Assigned = status.Gate6Assigned;
                        break;
                    case 7:
                        measurementGateAssignment.Assigned = status.Gate7Assigned;
                        break;
                    case 8:
                        measurementGateAssignment.Assigned = status.Gate8Assigned;
                        break;
                }
            }
        }

        public void ApplySettings(bool forceUpdate)
        {
            // make sure no gates selected and update every time otherwise
            // only perform operation if selection has changed
            foreach (MeasurementGateAssignment measurementGateAssignment in this.measurementGateAssignments)
            {
                // When nothing changed and forceUpdate is false, no driver call is made for that
                // gate; with forceUpdate every gate is added or removed explicitly, whatever its
                // change flag says.
                if (measurementGateAssignment.AssignedChanged || forceUpdate)
                {
                    if (measurementGateAssignment.Assigned)
                    {
                        this.gateAssignmentCommandGroup.AddGate(measurementGateAssignment.Gate.Number);
                    }
                    else
                    {
                        this.gateAssignmentCommandGroup.RemoveGate(measurementGateAssignment.Gate.Number);
                    }

                    // Cleared only after the driver call, so if AddGate or RemoveGate throws, the
                    // change is tried again on the next apply.
                    measurementGateAssignment.AssignedChanged = false;
                }
            }
        }

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private void AddGateAssignments(ObservableCollection<MeasurementGate> measurementGates)
        {
            foreach (MeasurementGate gate in measurementGates)
            {
                gate.PropertyChanged += new PropertyChangedEventHandler(this.GatePropertyChanged);

                MeasurementGateAssignment measurementGateAssignment = new MeasurementGateAssignment(this.measurement, gate);
                measurementGateAssignment.PropertyChanged += new PropertyChangedEventHandler(GateAssignmentPropertyChanged);

                this.measurementGateAssignments.Add(measurementGateAssignment);
            }
        }

        /// <summary>
        /// Any change on an assignment is reported as a change to GateAssignments as a whole; the
        /// inner property name is dropped.
        /// </summary>
        private void GateAssignmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("GateAssignments");
        }

        /// <summary>
        /// Passes the gate's own property name through unchanged, so listeners see it as though
        /// this object had raised it.
        /// </summary>
        private void GatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }
        #endregion
    }
}
