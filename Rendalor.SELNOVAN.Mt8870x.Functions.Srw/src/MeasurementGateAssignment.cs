using System;
using System.Windows;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /* This class is used for 802.11ax and is associated with a multiple measurment 
     * and a multiple gate in a NxM table.  The class definition is used mainly to associate a gate with 
     * a measurement.  Each class has a measurement and a gate.
    */
    public class MeasurementGateAssignment : DependencyObject, INotifyPropertyChanged
    {
        private MeasurementGate measurementGate;
        private SegmentMeasurement measurement;
        private bool assigned;
        private bool assignedChanged;

        /*  EventHandler - used to notify subscribers that the PropertyChanged event is 
         *  updated. */
        public event PropertyChangedEventHandler PropertyChanged;

        /* MeasurementGateAssignment initializer
        */
        public MeasurementGateAssignment()
        {
            measurement = null;
            measurementGate = null;
            assigned = false;
            assignedChanged = false;
        }

        /* MeasurementGateAssignment initializer
        */
        public MeasurementGateAssignment( SegmentMeasurement measurement, MeasurementGate measurementGate )
        {
            this.measurement = measurement;
            this.measurementGate = measurementGate;
            assigned = false;
            assignedChanged = false;
        }

		/* Initialize - used to set up the measurement and gate and apply the current
         * assignment to the gate.
        */
        public void Initialize( SegmentMeasurement measurement, MeasurementGate measurementGate )
        {
            this.measurement = measurement;
            this.measurementGate = measurementGate;
            // Pushes the current flag to the gate, so a value set while no measurement was bound
            // takes effect here; an unassigned link calls UnAssignMeasurement.
            AssignMeasurementToGate();
        }

        /* Gate
        */
        public MeasurementGate Gate
        {
            get
            {
                return this.measurementGate;
            }
        }

        /* Propertychange notification function.
        */
        protected void OnPropertyChanged( string name )
        {
            if ( PropertyChanged != null )
            {
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
            }
        }

		/* Assigned - this is a flag that is set if the measurement is assigned to the gate.
		*/
		public bool Assigned
        {
			get
            {
				return this.assigned;
			}

			set
            {
				// Setting the same value again does nothing: the gate is not called, no event is
				// raised and AssignedChanged is not set.
				if ( assigned != value )
                {
					this.assigned = value;
					// Stays true until a caller clears it through AssignedChanged; nothing in this
					// class resets it.
					this.assignedChanged = true;
					// The gate is updated before the event, so listeners already see the new gate
					// state.
					AssignMeasurementToGate();
					OnPropertyChanged( "Assigned" );
				}
			}
		}

        /* AssignedChanged - A boolean value to determined that the Assigned flag has changed.
		*/
		public bool AssignedChanged
        {
			get
            {
				return this.assignedChanged;
			}
			set
            {
				this.assignedChanged = value;
			}
		}

        /* AssignMeasurementToGate - used to assign or unassign measurement to a gate depending
        * on whether it is checked.
        */
        private void AssignMeasurementToGate()
        {
            // Without a measurement the flag is only stored. Once a measurement is set, the gate
            // must be non-null.
            if ( this.measurement != null )
            {
                if ( this.assigned == true )
                {
                    this.measurementGate.AssignMeasurement( this.measurement );
                }
                else
                {
                    this.measurementGate.UnAssignMeasurement( this.measurement );
                }
            }
        }
    }
}
