/*
 * Builds the viewer analysis for a true-MIMO master segment and keeps any registered slave
 * analyses in step with the master. The constructor adds three measurement groups (output power,
 * OFDM modulation accuracy, 802.11ac frequency), remembers the gate configuration of the first
 * power measurement, and hides the IP address setting. Slaves are added through AddMimoSlave.
 * Adding the first slave subscribes PropertyChanged handlers on the master segment, its gates, the
 * visible analysis measurements and the segment's own measurements. Those handlers copy each
 * changed value to every slave, matching measurements by type and then by index, so slave layouts
 * must follow the master's order. Dispose removes the same subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(WlanTrueMimoMasterSegment))]
    public class WlanTrueMimoMasterAnalysis : BaseSegmentAnalysis,
                                              ILinkedAnalysisSettings
    {
        /// <summary>
        /// Master segment shown by this analysis; it is both the source that the handlers read from
        /// and the object whose events they listen to.
        /// </summary>
        private WlanTrueMimoMasterSegment wlanTrueMimoMasterSegment;
        /// <summary>
        /// Registered slave analyses. Each value the master propagates is written to every entry
        /// here. It is empty until AddMimoSlave is called.
        /// </summary>
        private Collection<WlanTrueMimoSlaveAnalysis> trueMimoSlaveAnalysis =
            new Collection<WlanTrueMimoSlaveAnalysis>();
        /// <summary>
        /// Gate configuration of the transmit power measurement, captured once in the constructor.
        /// UpdateTransmitPowerGates writes incoming gate values into it.
        /// </summary>
        private MeasurementGateConfiguration powerGateConfiguration;
        /// <summary>
        /// Backing field for ChannelOFDMSettings_BorderLess__IsHidden_; it defaults to false, so
        /// the channel settings are shown until the flag is set.
        /// </summary>
        private bool hideChannelOFDMSettings;

        public WlanTrueMimoMasterAnalysis(
            WlanTrueMimoMasterSegment wlanTrueMimoMasterSegment) :
                base("WLAN MIMO True (P)",
                     wlanTrueMimoMasterSegment)
        {
            // Keeps the concrete segment type so that master-specific members such as
            // PendingEnabledState and MeasurementGates can be read later.
            this.wlanTrueMimoMasterSegment = wlanTrueMimoMasterSegment;

            // MIMOTrue Transmitter test configuration
            base.Add(new WlanOutputPowerMeasGroup(
                         wlanTrueMimoMasterSegment.Measurement(
                             "WlanTransmitPowerMeasurement"),
                         null,
                         wlanTrueMimoMasterSegment.Measurement(
                             "WlanCrossPowerMeasurement"),
                         wlanTrueMimoMasterSegment.Measurement(
                             "WlanPowerProfileGraphicalMeasurement"),
                         wlanTrueMimoMasterSegment.Measurement(
                             "WlanCcdfMeasurement")));

            // This group is built into a local rather than passed directly, so its flag can be set
            // before it is added.
            var measGrp = new WlanOfdmModAccuracyMeasGroup(
                wlanTrueMimoMasterSegment.Measurement(
                    "WlanOfdmAutoIdEvmMeasurement"),
                wlanTrueMimoMasterSegment.Measurement(
                    "WlanOfdmAutoIdAdvancedEvmMeasurement"),
                wlanTrueMimoMasterSegment.Measurement(
                    "WlanOfdmEvmConstellationMeasurement"),
                wlanTrueMimoMasterSegment.Measurement(
                    "WlanOfdmFrequencyErrorVsTimeMeasurement"),
                wlanTrueMimoMasterSegment.Measurement(
                    "WlanOfdmPhaseErrorVsSymbolMeasurement"));

            // Sets the group's FrequencyCorrectionSettings_IsHidden_ flag before the group joins
            // the analysis.
            measGrp.FrequencyCorrectionSettings_IsHidden_ = true;

            base.Add(measGrp);

            // The groups are added in this order: power, modulation accuracy, frequency. The cast
            // below depends on the power group coming first.
            base.Add(new Wlan80211acFrequencyMeasGroup(
                        wlanTrueMimoMasterSegment.Measurement(
                            "WlanSpectrumNumericMeasurement"),
                        wlanTrueMimoMasterSegment.Measurement(
                            "WlanSpectrumGraphicalMeasurement")));

            // Tests[0] is the output power group added above, and its first measurement is
            // expected to be a WlanTransmitPowerMeas. If it is not, the `as` cast yields null and
            // the next line throws.
            var xmit = base.Tests[0].Measurements[0] as WlanTransmitPowerMeas;
            powerGateConfiguration = xmit.GateConfiguration;

            // Runs last, after the base constructor has set up CapturePacketSegmentSettings, which
            // it changes.
            ConfigureSettingsToDisplay();
        }

        /// <summary>
        /// Returns the live collection, not a copy. Callers that add to it directly skip the
        /// subscription that AddMimoSlave starts for the first slave.
        /// </summary>
        [DoNotDisplay]
        public Collection<WlanTrueMimoSlaveAnalysis> TrueMimoSlaveAnalysis
        {
            get { return trueMimoSlaveAnalysis; }
        }

        /// <summary>
        /// Port selection passes straight through to the capture segment. The setter raises a
        /// change notification so bound controls refresh.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof (PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }

            set
            {
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        /// <summary>
        /// Shows the base ChannelOFDMSettings under the label "Channel Info". Visibility is
        /// controlled by the flag property below.
        /// </summary>
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
        {
            get { return ChannelOFDMSettings; }
        }

        /// <summary>
        /// Visibility flag paired by name with ChannelOFDMSettings_BorderLess_. Setting it raises a
        /// typed change notification through a lambda expression, so no literal property name
        /// string is needed.
        /// </summary>
        [DoNotDisplay]
        public bool ChannelOFDMSettings_BorderLess__IsHidden_
        {
            get { return hideChannelOFDMSettings; }
            set
            {
                hideChannelOFDMSettings = value;
                OnPropertyChanged<bool>(() => ChannelOFDMSettings_BorderLess__IsHidden_);
            }
        }

        /// <summary>
        /// Shows the base CapturePacketSegmentSettings under the label "Segment Info". The
        /// constructor hides that object's IP address field.
        /// </summary>
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }

        /// <summary>
        /// Shows the master segment's own settings directly.
        /// </summary>
        public WlanTrueMimoMasterSegment Settings_BorderLess_
        {
            get { return wlanTrueMimoMasterSegment; }
        }

        /// <summary>
        /// Always true; this analysis always reports itself as linked, whether or not any slaves
        /// are registered yet.
        /// </summary>
        [DoNotDisplay]
        public bool IsLinked
        {
            get { return true; }
        }

        /// <summary>
        /// Builds a new read-only snapshot on each call, holding the current slaves upcast to
        /// IAnalysisSettings. With no slaves it returns an empty collection, and later adds do not
        /// show in snapshots already returned.
        /// </summary>
        [DoNotDisplay]
        public ReadOnlyCollection<IAnalysisSettings> LinkedSettings
        {
            get
            {
                var result = new List<IAnalysisSettings>();

                foreach (var trueMimoSlaveAnalysis in TrueMimoSlaveAnalysis)
                {
                    result.Add(trueMimoSlaveAnalysis);
                }

                return new ReadOnlyCollection<IAnalysisSettings>(result);
            }
        }

        /// <summary>
        /// Reads the slot number from the master instrument's identity. The direct cast throws
        /// InvalidCastException if the identity is not an MU887000xIdentity.
        /// </summary>
        internal int MasterMainframeSlotNumber
        {
            get
            {
                var masterIdentity =
                    (MU887000xIdentity) wlanTrueMimoMasterSegment.Mt8870xSrw.Identity;

                return masterIdentity.MainframeSlotNumber;
            }
        }

        /// <summary>
        /// Registers a slave for propagation. Subscriptions to master events begin only when the
        /// count reaches one, so a single set of handlers serves every slave added afterwards.
        /// </summary>
        public void AddMimoSlave(WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis)
        {
            this.trueMimoSlaveAnalysis.Add(trueMimoSlaveAnalysis);

            // The first time through, monitor properties
            if (this.trueMimoSlaveAnalysis.Count == 1)
            {
                MonitorMasterProperties();
            }
        }

        /// <summary>
        /// Copies an Enabled state into the measurement of this analysis that has the same runtime
        /// type. When newMeasurement is a graph, it also toggles the graph display of the matched
        /// local measurement, which is then cast to BaseSegmentMeasurementWithGraph. Measurements
        /// whose Enabled state already matches are left alone, so no redundant toggles or
        /// notifications happen.
        /// </summary>
        public void UpdateMeasurementEnabled(IMeasurementBase newMeasurement)
        {
            for (int testIx = 0; testIx < Tests.Count; testIx++)
            {
                for (int measurementIx = 0;
                     measurementIx < Tests[testIx].Measurements.Count;
                     measurementIx++)
                {
                    IMeasurementBase measurement = Tests[testIx].Measurements[measurementIx];
                    if (measurement.GetType() == newMeasurement.GetType() &&
                        measurement.Enabled != newMeasurement.Enabled)
                    {
                        measurement.Enabled = newMeasurement.Enabled;

                        // Also update the graph Display if this is a graph
                        var graph = newMeasurement as IGraph;
                        if (graph != null)
                        {
                            (measurement as BaseSegmentMeasurementWithGraph).OnToggleGraphDisplay(EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one gate property, selected by name, from newGates into the stored power gate
        /// configuration, index by index. The loop runs over the local gate count, so newGates must
        /// hold at least that many entries. Property names other than "Start" and "Width" change
        /// nothing.
        /// </summary>
        public void UpdateTransmitPowerGates(string propertyName,
                                              ObservableCollection
                                                  <MeasurementGate> newGates)
        {
            ObservableCollection<MeasurementGate> gates = powerGateConfiguration.Gates;

            for (int gateIx = 0; gateIx < powerGateConfiguration.Gates.Count; gateIx++)
            {
                switch (propertyName)
                {
                    case "Start":
                        gates[gateIx].Start = newGates[gateIx].Start;
                        break;
                    case "Width":
                        gates[gateIx].Width = newGates[gateIx].Width;
                        break;
                }
            }
        }

        /// <summary>
        /// Only empties the slave list. Event subscriptions on the master stay in place, and later
        /// changes are sent to no slave until another is added.
        /// </summary>
        public void ClearMimoSlaves()
        {
            trueMimoSlaveAnalysis.Clear();
        }

        /// <summary>
        /// Hides the IP address entry of the capture packet segment settings in the display.
        /// </summary>
        public void ConfigureSettingsToDisplay()
        {
            CapturePacketSegmentSettings.IpAddress_IsHidden_ = true;
        }

        /// <summary>
        /// Removes every handler that MonitorMasterProperties attaches, in the same four groups.
        /// Removing a handler that was never added is a no-op in C#, so this works even when no
        /// slave was ever registered.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Stop monitoring master segment
            wlanTrueMimoMasterSegment.PropertyChanged -=
                MasterSegmentPropertyChanged;
            // Handlers are detached from each gate separately, because each gate raises its own
            // PropertyChanged.
            foreach (var gate in wlanTrueMimoMasterSegment.MeasurementGates)
            {
                gate.PropertyChanged -=
                    MasterSegmentGatePropertyChangedHandler;
            }

            // Stop monitoring Master 'visible' measurements
            foreach (var test in Tests)
            {
                // Stop monitoring Master 'visible' measurements
                foreach (var measurement in test.Measurements)
                {
                    // These are the analysis wrapper measurements. Their Enabled changes drive
                    // UpdateSlaveMeasurementEnabled.
                    measurement.PropertyChanged -=
                        MasterAnalysisMeasurementPropertyChangedHandler;
                }
            }

            // Stop monitoring real Master measurements
            foreach (SegmentMeasurement measurement in
                wlanTrueMimoMasterSegment.Measurements)
            {
                // These are the segment's own measurements. Their limit, gate-assignment,
                // EVM-correction and mask changes are forwarded to slaves.
                measurement.PropertyChanged -=
                    MasterSegmentMeasurementPropertyChangedHandler;
            }

            // Base disposal runs last, after the handlers are detached, while Tests and the
            // segment are still available to walk.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the four groups of handlers that forward master changes to the slaves. It is
        /// called once, when the first slave is added.
        /// </summary>
        private void MonitorMasterProperties()
        {
            // Monitor changes to master segment
            wlanTrueMimoMasterSegment.PropertyChanged += MasterSegmentPropertyChanged;
            foreach (var gate in wlanTrueMimoMasterSegment.MeasurementGates)
            {
                gate.PropertyChanged +=
                    MasterSegmentGatePropertyChangedHandler;
            }

            // Monitor 'visible' master measurements
            foreach (var test in Tests)
            {
                foreach (var measurement in test.Measurements)
                {
                    measurement.PropertyChanged +=
                        MasterAnalysisMeasurementPropertyChangedHandler;
                }
            }

            // Monitor real master measurements
            foreach (SegmentMeasurement measurement in
                wlanTrueMimoMasterSegment.Measurements)
            {
                measurement.PropertyChanged +=
                    MasterSegmentMeasurementPropertyChangedHandler;
            }
        }

        /// <summary>
        /// Forwards a master segment setting to every slave when the property name appears in the
        /// listed set. Result-state notifications return early, and any other property name is
        /// ignored.
        /// </summary>
        private void MasterSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasResults" ||
                e.PropertyName == "HasNumericResults")
                return;

            switch (e.PropertyName)
            {
                case "Enabled":
                case "NumberOfPackets":
                case "NumberOfPacketsToSkip":
                case "MinimumPacketLength":
                case "PacketDetectorThreshold":
                case "AutoLevelTime":
                case "FrequencyMHz":
                case "Capture":
                case "DurationMilliSeconds":
                case "Settling":
                case "Trigger":
                case "TriggerDelay":
                case "TriggerLevel":
                case "DownconversionMethod":
                    // Each listed name is handled by the matching case in
                    // UpdateSlaveSegmentProperty. A name added here without a case there would
                    // change nothing.
                    foreach (var slaveAnalysis in trueMimoSlaveAnalysis)
                    {
                        UpdateSlaveSegmentProperty(slaveAnalysis, e.PropertyName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Reacts only to Enabled changes on a visible master measurement. The sender is passed on
        /// as the template for the slaves.
        /// </summary>
        private void MasterAnalysisMeasurementPropertyChangedHandler(
            object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasResults" ||
                e.PropertyName == "HasNumericResults")
                return;

            if (e.PropertyName == "Enabled")
            {
                UpdateSlaveMeasurementEnabled((IMeasurementBase) sender);
            }
        }

        /// <summary>
        /// Dispatches a change on a master segment measurement by property name. Limits and gate
        /// assignments apply to any measurement type. MimoEvmCorrection and FullMaskEnable are
        /// forwarded only when the sender has the matching measurement type.
        /// </summary>
        private void MasterSegmentMeasurementPropertyChangedHandler(
            object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasResults" ||
                e.PropertyName == "HasNumericResults")
                return;

            if (e.PropertyName == "MeasurementLimits")
            {
                UpdateSlaveMeasurementMeasurementLimits((SegmentMeasurement) sender);
            }
            else if (e.PropertyName == "GateAssignments")
            {
                UpdateSlaveMeasurementGateAssignments((SegmentMeasurement) sender);
            }
            else if (sender is WlanOfdmEvmMeasurement && e.PropertyName == "MimoEvmCorrection")
            {
                UpdateSlaveMimoEvmCorrection((WlanOfdmEvmMeasurement) sender);
            }
            else if (sender is WlanSpectrumGraphicalMeasurement && e.PropertyName == "FullMaskEnable")
            {
                UpdateSlaveFullMaskEnable((WlanSpectrumGraphicalMeasurement) sender);
            }
        }

        /// <summary>
        /// Forwards a gate change to every slave gate with the same position. Gate numbers start at
        /// 1 while the gate lists are indexed from 0, so gate 1 maps to index 0 and gate 3 maps to
        /// index 2.
        /// </summary>
        private void MasterSegmentGatePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasResults" ||
                e.PropertyName == "HasNumericResults")
                return;

            switch (e.PropertyName)
            {
                case "IsAssigned":
                case "GateType":
                case "Start":
                case "Width":

                    // The `as` cast means a sender that is not a MeasurementGate would throw on
                    // the next line. Only gates are subscribed to this handler.
                    MeasurementGate gate = sender as MeasurementGate;
                    int gateIx = gate.Number - 1;

                    foreach (var slaveAnalysis in trueMimoSlaveAnalysis)
                    {
                        UpdateSlaveGateProperty(slaveAnalysis, e.PropertyName, gateIx);
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies one named master segment property onto a slave segment.
        /// </summary>
        private void UpdateSlaveSegmentProperty(WlanTrueMimoSlaveAnalysis slave,
                                                string propertyName)
        {
            switch (propertyName)
            {
                // The slave takes the master's PendingEnabledState, not its Enabled value.
                case "Enabled":
                    slave.WlanTrueMimoSlaveSegment.Enabled =
                        wlanTrueMimoMasterSegment.PendingEnabledState;
                    break;

                case "NumberOfPackets":
                    slave.WlanTrueMimoSlaveSegment.NumberOfPackets =
                        wlanTrueMimoMasterSegment.NumberOfPackets;
                    break;

                case "NumberOfPacketsToSkip":
                    slave.WlanTrueMimoSlaveSegment.NumberOfPacketsToSkip =
                        wlanTrueMimoMasterSegment.NumberOfPacketsToSkip;
                    break;

                // The notification name "MinimumPacketLength" maps to the
                // MinimumPacketLengthMicroseconds property on both segments.
                case "MinimumPacketLength":
                    slave.WlanTrueMimoSlaveSegment.MinimumPacketLengthMicroseconds =
                        wlanTrueMimoMasterSegment.MinimumPacketLengthMicroseconds;
                    break;

                case "PacketDetectorThreshold":
                    slave.WlanTrueMimoSlaveSegment.PacketDetectorThreshold =
                        wlanTrueMimoMasterSegment.PacketDetectorThreshold;
                    break;

                case "AutoLevelTime":
                    slave.WlanTrueMimoSlaveSegment.AutoLevelTime =
                        wlanTrueMimoMasterSegment.AutoLevelTime;
                    break;

                case "FrequencyMHz":
                    slave.WlanTrueMimoSlaveSegment.FrequencyMHz =
                        wlanTrueMimoMasterSegment.FrequencyMHz;
                    break;

                case "Capture":
                    slave.WlanTrueMimoSlaveSegment.Capture =
                        wlanTrueMimoMasterSegment.Capture;
                    break;

                case "DurationMilliSeconds":
                    slave.WlanTrueMimoSlaveSegment.DurationMilliSeconds =
                        wlanTrueMimoMasterSegment.DurationMilliSeconds;
                    break;

                case "Settling":
                    slave.WlanTrueMimoSlaveSegment.Settling =
                        wlanTrueMimoMasterSegment.Settling;
                    break;

                case "Trigger":
                    slave.WlanTrueMimoSlaveSegment.Trigger =
                        wlanTrueMimoMasterSegment.Trigger;
                    break;

                case "TriggerDelay":
                    slave.WlanTrueMimoSlaveSegment.TriggerDelay =
                        wlanTrueMimoMasterSegment.TriggerDelay;
                    break;

                case "TriggerLevel":
                    slave.WlanTrueMimoSlaveSegment.TriggerLevel =
                        wlanTrueMimoMasterSegment.TriggerLevel;
                    break;

                case "DownconversionMethod":
                    slave.WlanTrueMimoSlaveSegment.DownconversionMethod =
                        wlanTrueMimoMasterSegment.DownconversionMethod;
                    break;
            }
        }

        /// <summary>
        /// Finds the test and measurement indices where the master holds a measurement of the
        /// sender's type, then sets Enabled at those same indices in each slave. This assumes every
        /// slave has the same test and measurement layout as the master. Slaves are visited in
        /// reverse order of registration. Matching slaves are only written when their state
        /// differs, and graph measurements also get their display toggled.
        /// </summary>
        private void UpdateSlaveMeasurementEnabled(IMeasurementBase newMeasurement)
        {
            for (int testIx = 0; testIx < Tests.Count; testIx++)
            {
                for (int measurementIx = 0;
                     measurementIx < Tests[testIx].Measurements.Count;
                     measurementIx++)
                {
                    if (Tests[testIx].Measurements[measurementIx].GetType() ==
                        newMeasurement.GetType())
                    {
                        foreach (WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis in
                            trueMimoSlaveAnalysis.Reverse())
                        {
                            IMeasurementBase measurement =
                                trueMimoSlaveAnalysis.Tests[testIx].Measurements[measurementIx];

                            if (measurement.Enabled != newMeasurement.Enabled)
                            {
                                measurement.Enabled = newMeasurement.Enabled;

                                // Also update the graph Display if this is a graph
                                var graph = newMeasurement as IGraph;
                                if (graph != null)
                                {
                                    (measurement as BaseSegmentMeasurementWithGraph).OnToggleGraphDisplay(
                                        EventArgs.Empty);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first master segment measurement with the sender's type, then copies each
        /// limit value, position by position, into the slave measurement at the same index. Each
        /// slave must list its measurements in the master's order and have at least as many limits.
        /// Only the first type match is handled.
        /// </summary>
        private void UpdateSlaveMeasurementMeasurementLimits(
            SegmentMeasurement newMeasurement)
        {
            for (int measurementIx = 0;
                 measurementIx < wlanTrueMimoMasterSegment.Measurements.Count;
                 measurementIx++)
            {
                if (wlanTrueMimoMasterSegment.Measurements[measurementIx].GetType() ==
                    newMeasurement.GetType())
                {
                    for (int limitIx = 0;
                         limitIx < newMeasurement.MeasurementLimits.Count;
                         limitIx++)
                    {
                        foreach (WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis in
                            trueMimoSlaveAnalysis)
                        {
                            trueMimoSlaveAnalysis.WlanTrueMimoSlaveSegment.
                                Measurements[measurementIx].
                                MeasurementLimits[limitIx].Value =
                                newMeasurement.MeasurementLimits[limitIx].Value;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Copies gate assignment flags to the slaves. It does this only for transmit power and
        /// spectrum numeric measurements, reading from the master measurement located by type.
        /// Other measurement types find their index and then change nothing.
        /// </summary>
        private void UpdateSlaveMeasurementGateAssignments(
            SegmentMeasurement newMeasurement)
        {
            for (int measurementIx = 0;
                 measurementIx < wlanTrueMimoMasterSegment.Measurements.Count;
                 measurementIx++)
            {
                if (wlanTrueMimoMasterSegment.Measurements[measurementIx].GetType() ==
                    newMeasurement.GetType())
                {
                    if (newMeasurement is WlanTransmitPowerMeasurement)
                    {
                        var powerMeas = wlanTrueMimoMasterSegment.Measurements[
                            measurementIx] as WlanTransmitPowerMeasurement;

                        foreach (WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis in
                            trueMimoSlaveAnalysis)
                        {
                            WlanTransmitPowerMeasurement slaveMeas =
                                trueMimoSlaveAnalysis.
                                    WlanTrueMimoSlaveSegment.Measurements[measurementIx]
                                    as WlanTransmitPowerMeasurement;

                            // Each slave assignment at the same position takes the master's
                            // Assigned flag. The slave needs at least as many assignments as the
                            // master.
                            for (int gateAssignIx = 0;
                                 gateAssignIx <
                                 powerMeas.GateConfiguration.GateAssignments.Count;
                                 gateAssignIx++)
                            {
                                slaveMeas.GateConfiguration.GateAssignments[
                                    gateAssignIx].Assigned =
                                    powerMeas.GateConfiguration.
                                              GateAssignments[gateAssignIx].Assigned;
                            }
                        }
                    }

                    if (newMeasurement is WlanSpectrumNumericMeasurement)
                    {
                        var spectMeas = wlanTrueMimoMasterSegment.Measurements[
                            measurementIx] as WlanSpectrumNumericMeasurement;

                        foreach (WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis in
                            trueMimoSlaveAnalysis)
                        {
                            var slaveMeas =
                                trueMimoSlaveAnalysis.
                                    WlanTrueMimoSlaveSegment.Measurements[measurementIx]
                                    as
                                    WlanSpectrumNumericMeasurement;

                            for (int gateAssignIx = 0;
                                 gateAssignIx <
                                 spectMeas.GateConfiguration.GateAssignments.Count;
                                 gateAssignIx++)
                            {
                                slaveMeas.GateConfiguration.GateAssignments[
                                    gateAssignIx].Assigned =
                                    spectMeas.GateConfiguration.
                                              GateAssignments[gateAssignIx].Assigned;
                            }
                        }
                    }

                    // Stops at the first type match, so a second measurement of the same type is
                    // never synchronised here.
                    break;
                }
            }
        }

        /// <summary>
        /// Copies one gate property from the master gate at gateIx to the slave gate at the same
        /// index. The slave needs at least gateIx + 1 gates.
        /// </summary>
        private void UpdateSlaveGateProperty(WlanTrueMimoSlaveAnalysis slave,
                                             string propertyName, int gateIx)
        {
            switch (propertyName)
            {
                case "IsAssigned":
                    slave.WlanTrueMimoSlaveSegment.MeasurementGates[gateIx].IsAssigned =
                        wlanTrueMimoMasterSegment.MeasurementGates[gateIx].IsAssigned;
                    break;

                case "GateType":
                    slave.WlanTrueMimoSlaveSegment.MeasurementGates[gateIx].GateType =
                        wlanTrueMimoMasterSegment.MeasurementGates[gateIx].GateType;
                    break;

                case "Start":
                    slave.WlanTrueMimoSlaveSegment.MeasurementGates[gateIx].Start =
                        wlanTrueMimoMasterSegment.MeasurementGates[gateIx].Start;
                    break;

                case "Width":
                    slave.WlanTrueMimoSlaveSegment.MeasurementGates[gateIx].Width =
                        wlanTrueMimoMasterSegment.MeasurementGates[gateIx].Width;
                    break;
            }
        }

        /// <summary>
        /// For each slave, it finds the first OFDM EVM measurement by scanning the slave segment
        /// and copies the MIMO EVM correction setting into it. A slave with no such measurement is
        /// skipped without error.
        /// </summary>
        private void UpdateSlaveMimoEvmCorrection(WlanOfdmEvmMeasurement updatedMeasurement)
        {
            foreach (WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis in trueMimoSlaveAnalysis)
            {
                int measurementIndex;
                WlanOfdmEvmMeasurement slaveMeasurement;

                for (measurementIndex = 0; measurementIndex < trueMimoSlaveAnalysis.WlanTrueMimoSlaveSegment.Measurements.Count; measurementIndex++)
                {
                    slaveMeasurement =
                        trueMimoSlaveAnalysis.WlanTrueMimoSlaveSegment.Measurements[measurementIndex] 
                        as WlanOfdmEvmMeasurement;

                    if (slaveMeasurement != null)
                    {
                        slaveMeasurement.MimoEvmCorrection = updatedMeasurement.MimoEvmCorrection;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For each slave, it finds the first spectrum graphical measurement and copies
        /// FullMaskEnable into it. Later measurements of that type keep their old value.
        /// </summary>
        private void UpdateSlaveFullMaskEnable(WlanSpectrumGraphicalMeasurement updatedMeasurement)
        {
            foreach (WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis in trueMimoSlaveAnalysis)
            {
                int measurementIndex;

                for (measurementIndex = 0; measurementIndex < trueMimoSlaveAnalysis.WlanTrueMimoSlaveSegment.Measurements.Count; measurementIndex++)
                {
                    WlanSpectrumGraphicalMeasurement slaveMeasurement =
                        trueMimoSlaveAnalysis.WlanTrueMimoSlaveSegment.Measurements[measurementIndex]
                        as WlanSpectrumGraphicalMeasurement;

                    if (slaveMeasurement != null)
                    {
                        slaveMeasurement.FullMaskEnable = updatedMeasurement.FullMaskEnable;

                        break;
                    }
                }
            }
        }
    }
}
