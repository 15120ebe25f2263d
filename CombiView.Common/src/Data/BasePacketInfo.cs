/*
 * Base for a timed packet. Start time and total time are fixed at construction, and EndTime is
 * derived from them. MeasurementsAvailable and Selected raise PropertyChanged through
 * BindableObject only when their value actually changes. SegmentContainer and Index are assigned
 * from inside the assembly after construction.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    public abstract class BasePacketInfo : BindableObject, IPacketInfo
    {
        #region Initializers

        protected BasePacketInfo(double startTime, double totalTime) 
        {
            this.startTime = startTime;
            this.totalTime = totalTime;
        }

        /// <summary>
        /// Only this overload sets Name; the two-argument form leaves it null.
        /// </summary>
        protected BasePacketInfo(double startTime, double totalTime, string name)
            : this(startTime, totalTime)
        {
            this.name = name;
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
        }

        public double TotalTime
        {
            get { return totalTime; }
        }

        public double StartTime
        {
            get { return startTime; }
        }

        public double EndTime
        {
            // Computed on each read: a start of 2.5 and a total of 0.75 give 3.25.
            get { return startTime + totalTime; }
        }

        public double RampUpTime
        {
            get { return rampUpTime; }
            set { rampUpTime = value; }
        }

        public double RampDownTime
        {
            get { return rampDownTime; }
            set { rampDownTime = value; }
        }

        public bool MeasurementsAvailable
        {
            get { return measurementsAvailable; }
            // Only subclasses can set this flag.
            protected set
            {
                // Assigning the current value does nothing, so listeners see only real
                // transitions.
                if (measurementsAvailable != value)
                {
                    measurementsAvailable = value;
                    OnPropertyChanged( () => MeasurementsAvailable);
                }
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected != value)
                {
                    selected = value;
                    OnPropertyChanged( () => Selected);
                }
            }
        }

        public ISegmentInfo SegmentContainer { get; internal set; }

        public int Index { get; internal set; }
        #endregion

        public void Dispose()
        {
            // Dispose(bool) is empty here and subclasses can override it. SuppressFinalize stops
            // any finalizer from running afterward.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #region Fields

        private string name;
        private bool measurementsAvailable;
        private bool selected;

        private double startTime;
        private double totalTime;

        private double rampUpTime;
        private double rampDownTime;
        #endregion
    }
}
