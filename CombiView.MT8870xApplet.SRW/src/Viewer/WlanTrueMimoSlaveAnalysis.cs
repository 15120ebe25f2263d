/*
 * Builds the settings and measurement view for one secondary port of a true MIMO WLAN capture. It
 * adds output power, OFDM modulation accuracy and spectrum groups, then hides the tests and nearly
 * all capture settings. The view is fully wired only after AddMimoMaster links it to the primary
 * analysis. From then on, enabled changes on any measurement and start or width changes on the
 * transmit power gate are forwarded to the primary, and an unset IP address is filled from the
 * module found in the expected mainframe slot. Segment enabled changes drive IsEnabled from
 * construction onward, and Dispose detaches every handler once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Analysis view for one secondary port of a true MIMO capture; most settings are hidden and
    /// follow the linked primary analysis.
    /// </summary>
    [Mapping(typeof(WlanTrueMimoSlaveSegment))]
    public class WlanTrueMimoSlaveAnalysis : BaseSegmentAnalysis, ILinkedAnalysisSettings
    {
        WlanTrueMimoSlaveSegment wlanTrueMimoSlaveSegment;
        /// <summary>
        /// Gate configuration of the transmit power measurement, captured in the constructor so
        /// AddMimoMaster can subscribe to it and Dispose can unsubscribe without looking it up
        /// again.
        /// </summary>
        MeasurementGateConfiguration powerGateConfiguration;
        /// <summary>
        /// Stays null until AddMimoMaster runs; only TransmitPowerGatePropertyChanged checks it for
        /// null before use.
        /// </summary>
        WlanTrueMimoMasterAnalysis trueMimoMasterAnalysis;
        bool hideChannelOFDMSettings;
        /// <summary>
        /// Offset added to the primary's mainframe slot number when searching for this secondary's
        /// module in SetExpectedIpAddress.
        /// </summary>
        int slaveNumber;
        /// <summary>
        /// Set at the end of the first Dispose call so that later calls do nothing.
        /// </summary>
        bool disposed;

        public WlanTrueMimoSlaveAnalysis(WlanTrueMimoSlaveSegment wlanTrueMimoSlaveSegment)
            : base("WLAN MIMO True (S)", wlanTrueMimoSlaveSegment)
        {
            this.wlanTrueMimoSlaveSegment = wlanTrueMimoSlaveSegment;

            // Group order matters: this group must be added first, because it is read back below
            // as Tests[0].
            Add(new WlanOutputPowerMeasGroup(
                wlanTrueMimoSlaveSegment.Measurement("WlanTransmitPowerMeasurement"),
                null,
                wlanTrueMimoSlaveSegment.Measurement("WlanCrossPowerMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanCcdfMeasurement")));

            WlanOfdmModAccuracyMeasGroup ofdmModAcc = new WlanOfdmModAccuracyMeasGroup(
                wlanTrueMimoSlaveSegment.Measurement("WlanOfdmAutoIdEvmMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanOfdmAutoIdAdvancedEvmMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement"));

            ofdmModAcc.FrequencyCorrectionSettings_IsHidden_=true;
            Add(ofdmModAcc);

            Add(new Wlan80211acFrequencyMeasGroup(
                wlanTrueMimoSlaveSegment.Measurement("WlanSpectrumNumericMeasurement"),
                wlanTrueMimoSlaveSegment.Measurement("WlanSpectrumGraphicalMeasurement")));

            // Relies on the first group added above being the output power group, whose first
            // measurement is the transmit power one.
            WlanTransmitPowerMeas transmitPwr = Tests[0].Measurements[0] as WlanTransmitPowerMeas;
            powerGateConfiguration = transmitPwr.GateConfiguration;

            // Tests are hidden in this view; results come through the linked primary analysis.
            foreach (ITestConfiguration itc in Tests)
            {
                itc.IsVisible = false;
            }

            this.HasDisplayResultsButton = false;

            // Runs once the groups exist; the setter of the hidden flag raises a change
            // notification, so the display reflects the hidden state.
            ConfigureSettingsToDisplay();

            // Keeps IsEnabled in step with the segment's pending enabled state; removed again in
            // Dispose.
            this.wlanTrueMimoSlaveSegment.PropertyChanged += SegmentPropertyChangedHandler;
        }

        /// <summary>
        /// Null until AddMimoMaster is called; LinkedSettings and SetExpectedIpAddress read it
        /// without a null check.
        /// </summary>
        [DoNotDisplay]
        public WlanTrueMimoMasterAnalysis TrueMimoMasterAnalysis
        {
            get
            {
                return trueMimoMasterAnalysis;
            }
        }

        /// <summary>
        /// Writes go straight to the capture segment, then PortNumber is raised so the entry
        /// control refreshes.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            set
            {
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }


        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
        {
            get { return ChannelOFDMSettings; }
        }

        /// <summary>
        /// Set to true in ConfigureSettingsToDisplay; raising the change lets the display hide the
        /// Channel Info block bound to the property above.
        /// </summary>
        [DoNotDisplay]
        public bool ChannelOFDMSettings_BorderLess__IsHidden_
        {
            get
            {
                return this.hideChannelOFDMSettings;
            }
            set
            {
                hideChannelOFDMSettings = value;
                OnPropertyChanged(() => ChannelOFDMSettings_BorderLess__IsHidden_);
            }
        }


        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }

        public WlanTrueMimoSlaveSegment Settings_BorderLess_
        {
            get { return wlanTrueMimoSlaveSegment; }
        }

        [DoNotDisplay]
        public WlanTrueMimoSlaveSegment WlanTrueMimoSlaveSegment
        {
            get
            {
                return wlanTrueMimoSlaveSegment;
            }
            set
            {
                wlanTrueMimoSlaveSegment = value;
            }
        }

        /// <summary>
        /// Always true, since a secondary view only exists as part of a linked primary and
        /// secondary group.
        /// </summary>
        [DoNotDisplay]
        public bool IsLinked
        {
            get { return true; }
        }

        [DoNotDisplay]
        public ReadOnlyCollection<IAnalysisSettings> LinkedSettings
        {
            // Built fresh on each read and requires AddMimoMaster to have run, because the primary
            // is dereferenced. For example, with a primary and three secondaries, a read from one
            // secondary returns three entries: the primary and the other two.
            get
            {
                List<IAnalysisSettings> settings = new List<IAnalysisSettings>();
                // Order: the primary analysis first, then every other secondary, excluding this
                // one.
                settings.Add(TrueMimoMasterAnalysis);

                foreach (WlanTrueMimoSlaveAnalysis wlanTrueMimoSlaveAnalysis in TrueMimoMasterAnalysis.TrueMimoSlaveAnalysis)
                {
                    if (!wlanTrueMimoSlaveAnalysis.Equals(this))
                    {
                        settings.Add(wlanTrueMimoSlaveAnalysis);
                    }
                }

                return new ReadOnlyCollection<IAnalysisSettings>(settings);
            }
        }

        /// <summary>
        /// Must be called before the handlers below can run: MeasurementPropertyChangedHandler
        /// dereferences the primary without a null check.
        /// </summary>
        public void AddMimoMaster(int slaveNumber, WlanTrueMimoMasterAnalysis trueMimoMasterAnalysis)
        {
            this.slaveNumber = slaveNumber;
            this.trueMimoMasterAnalysis = trueMimoMasterAnalysis;

            // Subscribes to every measurement of every test, so enabling or disabling any of them
            // is reported to the primary through MeasurementPropertyChangedHandler.
            foreach (ITestConfiguration testConfig in Tests)
            {
                foreach (IMeasurementBase meas in testConfig.Measurements)
                {
                    ((INotifyPropertyChanged)meas).PropertyChanged += MeasurementPropertyChangedHandler;
                }
            }

            powerGateConfiguration.PropertyChanged += TransmitPowerGatePropertyChanged;
            // An address is filled in only when every part is zero or unparsable, so a
            // user-entered address is kept.
            if (IsIpAddressNull(CapturePacketSegmentSettings.IpAddress))
            {
                SetExpectedIpAddress();
            }
        }

        /// <summary>
        /// Detaches the segment, measurement and gate handlers before base.Dispose runs; the
        /// disposed flag turns a second call into a no-op.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                if (wlanTrueMimoSlaveSegment != null)
                {
                    wlanTrueMimoSlaveSegment.PropertyChanged -= SegmentPropertyChangedHandler;
                }

                foreach (ITestConfiguration testConfig in Tests)
                {
                    foreach (IMeasurementBase meas in testConfig.Measurements)
                    {
                        ((INotifyPropertyChanged)meas).PropertyChanged -= MeasurementPropertyChangedHandler;
                    }
                }

                if (powerGateConfiguration != null)
                {
                    powerGateConfiguration.PropertyChanged -= TransmitPowerGatePropertyChanged;
                }

                base.Dispose(disposing);
                disposed = true;
            }
        }

        #region Private Methods

        private static bool IsIpAddressNull(String ipAddress)
        {
            String[] split = ipAddress.Split('.');
            int num;
            foreach (String part in split)
            {
                if (int.TryParse(part, out num) && num != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hides the Channel Info block and every capture setting listed here except the IP
        /// address, leaving the secondary with little more than the port number and address to
        /// edit.
        /// </summary>
        private void ConfigureSettingsToDisplay()
        {
            ChannelOFDMSettings_BorderLess__IsHidden_ = true;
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
            // IP address is the only capture setting left visible, because each secondary port is
            // addressed separately.
            this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = false;
            this.CapturePacketSegmentSettings.SettlingTimePacketSync_IsHidden_ = true;
        }

        /// <summary>
        /// For example, a primary in slot 1 with secondary number 2 looks for a module in slot 3. A
        /// primary in slot 3 gives slot 4 whatever the secondary number is.
        /// </summary>
        private void SetExpectedIpAddress()
        {
            Identity mainframe = wlanTrueMimoSlaveSegment.Mt8870xSrw.Identity;
            // Expected slot is the primary's slot plus this secondary's number, except that a
            // primary in slot 3 always maps to slot 4.
            int slotNumber = TrueMimoMasterAnalysis.MasterMainframeSlotNumber + slaveNumber;
            if (TrueMimoMasterAnalysis.MasterMainframeSlotNumber == 3)
            {
                slotNumber = 4;
            }
            // Returns without changes when the frame has no children.
            if (mainframe.Parent.Children.Count == 0)
            {
                return;
            }

            // Scans the sibling identities under the parent of this instrument's identity; entries
            // that are not MU887000xIdentity are skipped.
            for (int i = 0; i < mainframe.Parent.Children.Count; i++)
            {
                if (mainframe.Parent.Children[i] is MU887000xIdentity)
                {
                    MU887000xIdentity mu887000xId = mainframe.Parent.Children[i] as MU887000xIdentity;
                    if (mu887000xId.MainframeSlotNumber == slotNumber)
                    {
                        SaveIpAddressFromResource(mu887000xId.Resource);
                        // The first identity with a matching slot wins.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resources that do not start with "TCPIP" leave the stored address unchanged, as does a
        /// third field that IPAddress.TryParse rejects.
        /// </summary>
        private void SaveIpAddressFromResource(String resource)
        {
            // Expects a resource such as "TCPIP:x:address..."; the third colon-separated field is
            // taken as the address and kept only if it parses as an IP address.
            String[] split = resource.Split(':');
            if (split[0].Equals("TCPIP"))
            {
                String ipAddress = split[2];
                IPAddress result;
                if (IPAddress.TryParse(ipAddress, out result))
                {
                    this.CapturePacketSegmentSettings.IpAddress = ipAddress;
                }
            }
        }

        /// <summary>
        /// Only "Enabled" is acted on. IsEnabled is taken from the segment's pending enabled state,
        /// not from a value carried by the event.
        /// </summary>
        private void SegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enabled":
                    IsEnabled = wlanTrueMimoSlaveSegment.PendingEnabledState;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The sender is cast to the measurement itself and passed on, so the primary learns which
        /// measurement changed.
        /// </summary>
        private void MeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                trueMimoMasterAnalysis.UpdateMeasurementEnabled((IMeasurementBase)sender);
            }
        }

        private void TransmitPowerGatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only gate start and width changes are forwarded to the primary analysis.
            if (e.PropertyName == "Start" || e.PropertyName == "Width")
            {
                // The primary can be null here only if AddMimoMaster received null, since this
                // handler is attached there after the field is set.
                if (trueMimoMasterAnalysis != null)
                {
                    // Passes the changed property name together with the whole current gate
                    // collection, not only the gate that changed.
                    trueMimoMasterAnalysis.UpdateTransmitPowerGates(e.PropertyName, powerGateConfiguration.Gates);
                }
            }
        }

        #endregion
    }
}
