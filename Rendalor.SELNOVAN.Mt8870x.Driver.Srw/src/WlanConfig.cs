/*
 * Groups the WLAN settings that are not tied to one standard under a "WLAN" branch, and lets
 * callers choose which gates each measurement uses. WlanConfig builds one child per measurement,
 * once. Spectrum and transmit power share WlanMeasurementGateAssignment under different names,
 * while CCDF, occupied bandwidth and power spectral density use their own classes. Each gate
 * assignment owns a GateAssignmentCommandGroup that reads the assigned gates and adds or removes
 * one gate per call.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// WLAN settings shared by the WLAN standards: gate assignments and limits
    /// </summary>
    public class WlanConfig : RemoteCommandBranch
    {
        private WlanCcdfMeasurementGateAssignment ccdf;
        private WlanMeasurementGateAssignment spectrum;
        private WlanMeasurementGateAssignment transmitPower;
        private WlanOccupiedBandwidthConfig occupiedBandwidth;
        private WlanPowerSpectralDensityConfig powerSpectralDensity;

        internal WlanConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLAN")
        {
            // CCDF has its own assignment class, built with the parent only. The two below reuse
            // the generic class and differ only in the name passed.
            this.ccdf = new WlanCcdfMeasurementGateAssignment(this);
            this.spectrum = new WlanMeasurementGateAssignment(this, "SPEC");
            this.transmitPower = new WlanMeasurementGateAssignment(this, "POW");
            this.occupiedBandwidth = new WlanOccupiedBandwidthConfig(this);
            this.powerSpectralDensity = new WlanPowerSpectralDensityConfig(this);
        }

        /// <summary>
        /// These getters return the children built in the constructor, which never change
        /// afterwards.
        /// </summary>
        public WlanCcdfMeasurementGateAssignment Ccdf
        {
            get { return this.ccdf; }
        }

        public WlanMeasurementGateAssignment Spectrum
        {
            get { return this.spectrum; }
        }

        public WlanMeasurementGateAssignment TransmitPower
        {
            get { return this.transmitPower; }
        }

        public WlanOccupiedBandwidthConfig OccupiedBandwidth
        {
            get { return this.occupiedBandwidth; }
        }

        public WlanPowerSpectralDensityConfig PowerSpectralDensity
        {
            get { return this.powerSpectralDensity; }
        }
    }

    /// <summary>
    /// The gates a WLAN measurement uses.
    /// </summary>
    public class WlanMeasurementGateAssignment : RemoteCommandBranch
    {
        private GateAssignmentCommandGroup gateAssignmentCommandGroup;

        /// <summary>
        /// measurementName becomes this branch's name, which lets one class serve both "SPEC" and
        /// "POW".
        /// </summary>
        internal WlanMeasurementGateAssignment(IRemoteCommandBranch remoteCommandBranchParent, string measurementName)
            : base(remoteCommandBranchParent, measurementName)
        {
            this.gateAssignmentCommandGroup = new GateAssignmentCommandGroup(this);
        }

        public GateAssignmentCommandGroup GateAssignments
        {
            get { return this.gateAssignmentCommandGroup; }
        }
    }

    /// <summary>
    /// GATE: assigns gates to a measurement and reads which are assigned.
    /// </summary>
    public class GateAssignmentCommandGroup : RemoteCommandBranch
    {
        private QueryCommand<GateAssignmentStatus> statusQuery;
        private ValueParamCommand<int> addCommand;
        private ValueParamCommand<int> removeCommand;

        internal GateAssignmentCommandGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "GATE")
        {
            // Status is read-only, and gates change only through ADD and REM.
            this.statusQuery = new QueryCommand<GateAssignmentStatus>(this, "STAT");
            this.addCommand = new ValueParamCommand<int>(this, "ADD");
            this.removeCommand = new ValueParamCommand<int>(this, "REM");
        }

        /// <summary>
        /// Which of the eight gates are assigned to the measurement.
        /// </summary>
        public GateAssignmentStatus Status
        {
            // Each read sends a new query and nothing is kept, so a read after AddGate or
            // RemoveGate never returns an earlier answer.
            get { return this.statusQuery.Query(); }
        }

        /// <summary>
        /// The gate number is passed on as given, with no range or duplicate check made here.
        /// </summary>
        public void AddGate(int gateNumber)
        {
            this.addCommand.SetValue(gateNumber);
        }

        public void RemoveGate(int gateNumber)
        {
            this.removeCommand.SetValue(gateNumber);
        }
    }
}
