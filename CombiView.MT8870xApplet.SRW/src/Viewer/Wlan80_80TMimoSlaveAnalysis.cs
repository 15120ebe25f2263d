/*
 * Keeps a slave analysis of an 80+80 MIMO setup in step with its master analysis. AddMimoMaster
 * must run first: it stores the slave number and master, links the segments, subscribes to the
 * master's measurement and power gate changes, and fills in an IP address from the chassis when
 * the current one is all zeros. The handlers copy each master change onto the slave item at the
 * same test, measurement or gate index. Dispose removes these subscriptions. The slave hides
 * nearly all of its own capture settings and all of its tests in the display.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer {
    public abstract class Wlan80_80TMimoSlaveAnalysis : Wlan80_80TMimoAnalysis {
        #region Private Fields

        /// <summary>
        /// Offset added to the master's mainframe slot number when looking up this slave's module.
        /// </summary>
        private int slaveNumber;
        private Wlan80_80TMimoMasterAnalysis masterSettings;

        #endregion

        #region Public Constructors

        public Wlan80_80TMimoSlaveAnalysis(string name, Wlan80_80BaseSegment wlan80_80Segment)
            : base(name, wlan80_80Segment) {
        }

        #endregion

        #region OverridePublic Properties

        [DoNotDisplay]
        public override ReadOnlyCollection<IAnalysisSettings> LinkedSettings {
            // Reads MasterSettings without a null check, so it needs AddMimoMaster to have run.
            get {
                List<IAnalysisSettings> settings = new List<IAnalysisSettings>();
                settings.Add(this.MasterSettings);

                // The master's linked list contains this slave too, so it is skipped here to avoid
                // listing the slave as linked to itself.
                foreach (IAnalysisSettings setting in this.MasterSettings.LinkedSettings) {
                    if (!object.Equals(setting, this)) {
                        settings.Add(setting);
                    }
                }

                // Puts the master and the other slaves in segment number order; for example,
                // segments 1, 3 and 2 come out as 1, 2 and 3. Each item's Segment is cast to
                // CaptureSegment for the sort.
                settings =
                    (from s in settings
                     orderby ((CaptureSegment)(s as Wlan80_80Analysis).Segment).SegmentNumber
                     select s).ToList();

                return new ReadOnlyCollection<IAnalysisSettings>(settings);
            }
        }
        #endregion

        #region Public Properties

        public Wlan80_80TMimoMasterAnalysis MasterSettings {
            get {
                return this.masterSettings;
            }

            private set {
                this.masterSettings = value;
            }
        }

        #endregion

        #region Protected Properties

        protected int SlaveNumber {
            get {
                return this.slaveNumber;
            }

            private set {
                // Raises PropertyChanged only when the value actually changes.
                if (value != this.slaveNumber) {
                    this.slaveNumber = value;
                    this.OnPropertyChanged(() => this.SlaveNumber);
                }
            }
        }
        #endregion

        #region Internal Methods

        /// <param name="slaveNumber">1 is the first slave. 1 is also the master because the master also keeps an internal segment as a slave. 2 is the second slave and so on</param>
        internal void AddMimoMaster(int slaveNumber, Wlan80_80TMimoMasterAnalysis masterSettings) {
            // SlaveNumber and MasterSettings are set first because the segment link, the
            // subscriptions and SetExpectedIpAddress all read them.
            this.SlaveNumber = slaveNumber;
            this.MasterSettings = masterSettings;

            // The cast result is used without a check, so this analysis must own a
            // Wlan80_80TMimoSlaveSegment.
            var slaveSegment = this.Segment as Wlan80_80TMimoSlaveSegment;
            slaveSegment.AddMasterSegment(this.MasterSettings.Segment as Wlan80_80TMimoMasterSegment);

            // Every handler added here is removed again in Dispose.
            foreach (ITestConfiguration test in this.MasterSettings.Tests) {
                foreach (IMeasurementBase measurement in test.Measurements) {
                    measurement.PropertyChanged += this.MasterMeasurementPropertyChangedHandler;
                }
            }

            this.MasterSettings.PowerGateConfiguration.PropertyChanged += this.MasterTransmitPowerGatePropertyChanged;

            //set the expected IP address as default for the slave analyzers
            if (IsIpAddressNull(this.CapturePacketSegmentSettings.IpAddress)) {
                this.SetExpectedIpAddress();
            }
        }
        #endregion

        #region Protected Methods

        protected override void PropertyChangedHandler(object sender, PropertyChangedEventArgs e) {
            base.PropertyChangedHandler(sender, e);
            // When IsPrimary changes, the display results button is turned off for the slave.
            if (e.PropertyName == "IsPrimary") {
                this.HasDisplayResultsButton = false;
            }
        }

        protected override void ConfigureSettingsToDisplay() {
            // Hides the border setting and every capture setting except the IP address, which
            // stays visible.
            this.Wlan80_80Settings.ChannelOFDMSettings_BorderLess__IsHidden_ = true;

            this.CapturePacketSegmentSettings.FrequencyMHz_IsHidden_ = true;
            this.CapturePacketSegmentSettings.Capture_IsHidden_ = true;

            this.CapturePacketSegmentSettings.DurationMilliSeconds_IsHidden_ = true;
            this.CapturePacketSegmentSettings.NumberOfPackets_IsHidden_ = true;
            this.CapturePacketSegmentSettings.NumberOfPacketsToSkip_IsHidden_ = true;
            this.CapturePacketSegmentSettings.MinimumPacketLength_IsHidden_ = true;
            this.CapturePacketSegmentSettings.Settling_IsHidden_ = true;

            this.CapturePacketSegmentSettings.Trigger_IsHidden_ = true;
            this.CapturePacketSegmentSettings.TriggerDelay_IsHidden_ = true;
            this.CapturePacketSegmentSettings.TriggerLevel_IsHidden_ = true;
            this.CapturePacketSegmentSettings.PacketDetectorThreshold_IsHidden_ = true;
            this.CapturePacketSegmentSettings.SettlingTimePacketSync_IsHidden_ = true;

            this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = false;
        }

        protected override void ConfigureMeasurementsToDisplay() {
            // All of the slave's tests are hidden; their Enabled state is driven from the master
            // instead.
            foreach (var test in this.Tests) {
                test.IsVisible = false;
            }
        }

        protected override void Dispose(bool disposing) {
            // MasterSettings is null if AddMimoMaster was never called, and then there is nothing
            // to unsubscribe.
            if (this.MasterSettings != null) {
                foreach (ITestConfiguration test in this.MasterSettings.Tests) {
                    foreach (IMeasurementBase measurement in test.Measurements) {
                        measurement.PropertyChanged -= this.MasterMeasurementPropertyChangedHandler;
                    }
                }

                this.MasterSettings.PowerGateConfiguration.PropertyChanged -= this.MasterTransmitPowerGatePropertyChanged;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private static bool IsIpAddressNull(string ipAddress) {
            var dataInString = ipAddress.Split('.');

            int n;

            foreach (var s in dataInString) {
                if (int.TryParse(s, out n)) {
                    if (n != 0) {
                        return false;
                    }
                }
            }

            return true;
        }

        private void MasterMeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e) {
            // Only a change to Enabled is mirrored; other measurement properties are ignored.
            if (e.PropertyName == "Enabled") {
                this.UpdateMeasurementEnabled((IMeasurementBase)sender);
            }
        }

        private void UpdateMeasurementEnabled(IMeasurementBase updatedMeasurement) {
            // A secondary slave does not mirror the combined spectral profile measurement.
            if (this.IsSecondary && updatedMeasurement is WlanSpectralProfileGraphicalCombinedMeas) {
                return;
            }

            // Assumes the slave's Tests and Measurements have the same order as the master's. A
            // master measurement at Tests[2].Measurements[1] updates the slave's
            // Tests[2].Measurements[1]. The search stops at the first test that contains it.
            for (int i = 0; i < this.MasterSettings.Tests.Count; i++) {
                if (this.MasterSettings.Tests[i].Measurements.Contains(updatedMeasurement)) {
                    int index = this.MasterSettings.Tests[i].Measurements.IndexOf(updatedMeasurement);
                    IMeasurementBase measurement = this.Tests[i].Measurements[index];
                    // Only a real change is copied. For graph measurements, the slave graph's
                    // display is then toggled so it matches the new Enabled state.
                    if (measurement.Enabled != updatedMeasurement.Enabled) {
                        measurement.Enabled = updatedMeasurement.Enabled;
                        IGraph graph = updatedMeasurement as IGraph;
                        if (graph != null) {
                            ((BaseGraph<INumericResult>)(BaseSegmentMeasurementWithGraph)measurement).OnToggleGraphDisplay(System.EventArgs.Empty);
                        }
                    }

                    break;
                }
            }
        }

        private void MasterTransmitPowerGatePropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only gate Start and Width changes are forwarded, and they are applied to the whole
            // master gate list.
            if (e.PropertyName == "Start" || e.PropertyName == "Width") {
                this.UpdateTransmitPowerGates(e.PropertyName, this.MasterSettings.PowerGateConfiguration.Gates);
            }
        }

        private void UpdateTransmitPowerGates(string propertyName, ObservableCollection<MeasurementGate> updatedGates) {
            // Copies only the named property, index by index. The slave must have at least as many
            // gates as the master.
            ObservableCollection<MeasurementGate> gates = this.PowerGateConfiguration.Gates;

            for (int i = 0; i < updatedGates.Count; i++) {
                switch (propertyName) {
                    case "Start":
                        gates[i].Start = updatedGates[i].Start;
                        break;
                    case "Width":
                        gates[i].Width = updatedGates[i].Width;
                        break;
                }
            }
        }

        /// <summary>
        /// Newly created Slave analyzers will have 0.0.0.0. as the IPaddress.
        /// This method sets the IpAddresses of the slave analyzers the expected IP based on shelf assignment
        /// </summary>
        private void SetExpectedIpAddress() {
            // The module identity comes from the Mt8870x driver behind this segment. Its parent
            // chassis lists the installed modules.
            Identity identity = ((Mt8870x.Driver.Mt8870x)((CaptureSegment)this.Segment).Mt8870xSrw).Identity;
            // The target slot is the master's slot plus the slave number: master slot 1 with slave
            // number 2 gives slot 3. When the master is in slot 3, the target becomes 4 whatever
            // the slave number.
            int slotNumber = this.MasterSettings.MainframeSlotNumber + this.SlaveNumber;

            //since slot three doesnt exist, check the slaveNumber and increment it
            if (this.MasterSettings.MainframeSlotNumber == 3) { slotNumber = 4; }

            // If the chassis has no children, the address is left as it is.
            if (identity.Parent.Children.Count == 0) {
                return;
            }

            // Takes the first MU887000xIdentity whose slot matches. If none matches, the IP
            // address is left unchanged.
            for (int i = 0; i < identity.Parent.Children.Count; i++) {
                if (identity.Parent.Children[i] is MU887000xIdentity) {
                    var mu887000xidentity = identity.Parent.Children[i] as MU887000xIdentity;
                    //assumes that ip address and slot number will be the same

                    //Need the check for static slot assignment to find hot swap failure scenrios
                    if (mu887000xidentity.MainframeSlotNumber == slotNumber) {
                        this.SaveIpAddressFromResource(mu887000xidentity.Resource);
                        return;
                    }
                }
            }
        }

        private void SaveIpAddressFromResource(string resource) {
            var strData = resource.Split(':');
            if (strData[0].Equals("TCPIP")) {
                string ip = strData[2];
                IPAddress ipAdress;
                // The address is stored only if it parses as an IP address. Resources that do not
                // start with "TCPIP" are ignored.
                if (IPAddress.TryParse(ip, out ipAdress)) {
                    this.CapturePacketSegmentSettings.IpAddress = ip;
                }
            }
        }
        #endregion
    }
}
