/*
 * Holds the LTE component-carrier analysis settings as one segment: choice settings are combo-box
 * controls, and numeric settings are plain int or double properties. Values are read from the
 * instrument through VisaLte getters and written back through VisaLte apply routines whenever the
 * user edits one. LoadInstrumentInfo must run first, because it builds the combo boxes, fills them
 * from the instrument and subscribes SegmentComponentCarrier_PropertyChanged to this segment and
 * to every combo box. That handler picks one of three apply routines by the changed property's
 * name and then refreshes the state colors. While the selected test model is anything but "Off",
 * most numeric setters refuse new values unless ForciblySetting is true.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.UI;

    /// <summary>
    /// Represent the segment which controls the component carrier.
    /// </summary>
    public class SegmentComponentCarrier : BaseSegment
    {
        /// <summary>
        /// When true, values are set regardless of the test model.
        /// </summary>
        public bool ForciblySetting;

        /// <summary>
        /// Backing fields for the numeric properties. Ints start at 0 and doubles at 0.0 until the
        /// constructor writes 1 or 1.0 through the setters. Each first write therefore differs from
        /// the default, is stored and raises a change notification.
        /// </summary>
        private int _CcReferenceSignalCellID;
        private double _CcReferenceSignalBoosting;
        private int _CcReferenceSignalAntennaPort;
        private double _CcPBCHPowerBoosting;
        private double _CcPrimarySynchronizationSignalBoosting;
        private double _CcSecondarySynchronizationSignalBoosting;
        private double _CcPDCCHPowerBoosting;
        /// <summary>
        /// _CcReferenceSignalCellID and _CcPDCCHSymbolNumber are the only backing fields whose
        /// setters skip the test-model check. The handler sends their changes to ApplySettingsFree
        /// instead of ApplySettings.
        /// </summary>
        private int _CcPDCCHSymbolNumber;
        private int _CcPDCCHMappingNumber;
        private double _CcPCFICHBoosting;
        private double _CcPHICHBoosting;
        private double _CcPDSCHBoosting;

        /// <summary>
        /// Per-setting state flags, one for each property, and all start true.
        /// SetPropertyStateColor passes each flag with its property to the base overload, and
        /// InitPropertyState resets every flag to true. This class never writes false. Because the
        /// fields are public, any false value is written from outside the class.
        /// </summary>
        public bool CcBandwidthState = true;
        public bool CcTestModelState = true;
        public bool CcSynchronizationModeState = true;
        public bool CcReferenceSignalModeState = true;
        public bool CcReferenceSignalCellIDState = true;
        public bool CcReferenceSignalBoostingState = true;
        public bool CcReferenceSignalAntennaNumberState = true;
        public bool CcReferenceSignalAntennaPortState = true;
        public bool CcPDSCHModulationSchemeState = true;
        public bool CcBatchChannelEstimationState = true;
        public bool CcPBCHState = true;
        public bool CcPBCHPowerAutoState = true;
        public bool CcPBCHPowerBoostingState = true;
        public bool CcPrimarySynchronizationSignalState = true;
        public bool CcPrimarySynchronizationSignalPowerAutoState = true;
        public bool CcPrimarySynchronizationSignalBoostingState = true;
        public bool CcSecondarySynchronizationSignalState = true;
        public bool CcSecondarySynchronizationSignalPowerAutoState = true;
        public bool CcSecondarySynchronizationSignalBoostingState = true;
        public bool CcPDCCHState = true;
        public bool CcPDCCHPowerAutoState = true;
        public bool CcPDCCHPowerBoostingState = true;
        public bool CcPDCCHSymbolAutoState = true;
        public bool CcPDCCHSymbolNumberState = true;
        public bool CcPDCCHMappingState = true;
        public bool CcPDCCHMappingFormatState = true;
        public bool CcPDCCHMappingNumberState = true;
        public bool CcPCFICHState = true;
        public bool CcPCFICHPowerAutoState = true;
        public bool CcPCFICHBoostingState = true;
        public bool CcPHICHState = true;
        public bool CcPHICHPowerAutoState = true;
        public bool CcPHICHBoostingState = true;
        public bool CcPHICHNGState = true;
        public bool CcPHICHDurationState = true;
        public bool CcPDSCHPowerAutoState = true;
        public bool CcPDSCHBoostingState = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentComponentCarrier"/> class.
        /// </summary>
        public SegmentComponentCarrier()
            : base("Modulation Analysis")
        {
            // The flag is raised first so the guarded setters below short-circuit on it. As a
            // result, CcTestModel, which this class has not assigned yet, is never passed to
            // SelectedValue2Text.
            this.ForciblySetting = true;

            // These starting values of 1 and 1.0 stay in place until LoadInstrumentInfo overwrites
            // them with readings from the instrument. The cell ID and PDCCH symbol setters would
            // accept these writes without the flag, because they have no guard.
            this.CcReferenceSignalCellID = 1;
            this.CcReferenceSignalBoosting = 1.0;
            this.CcReferenceSignalAntennaPort = 1;
            this.CcPBCHPowerBoosting = 1.0;
            this.CcPrimarySynchronizationSignalBoosting = 1.0;
            this.CcSecondarySynchronizationSignalBoosting = 1.0;
            this.CcPDCCHPowerBoosting = 1.0;
            this.CcPDCCHSymbolNumber = 1;
            this.CcPDCCHMappingNumber = 1;
            this.CcPCFICHBoosting = 1.0;
            this.CcPHICHBoosting = 1.0;
            this.CcPDSCHBoosting = 1.0;

            // Clearing the flag restores the test-model check for every later write. If it were
            // left true, user edits would pass the guarded setters even while a test model is
            // selected.
            this.ForciblySetting = false;
        }

        /// <summary>
        /// Gets or sets the Bandwidth.
        /// </summary>
        [ReNaming(DisplayedText = "Bandwidth")]
        public SpecificAnalysisControl CcBandwidth { get; set; }

        /// <summary>
        /// Gets or sets the test model.
        /// </summary>
        public SpecificAnalysisControl CcTestModel { get; set; }

        /// <summary>
        /// Gets or sets the SynchronizationMode.
        /// </summary>
        public SpecificAnalysisControl CcSynchronizationMode { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceSignalMode.
        /// </summary>
        public SpecificAnalysisControl CcReferenceSignalMode { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceSignalCellID.
        /// </summary>
        [ReNaming(DisplayedText = "Reference Signal Cell ID")]
        [NumericEntry(true)]
        public int CcReferenceSignalCellID
        {
            get
            {
                return this._CcReferenceSignalCellID;
            }

            set
            {
                // An equal value is dropped and raises no notification. Any other value, including
                // zero or a negative number, is stored as is, because this setter has no range
                // check and no test-model check. A change raises a notification that the handler
                // matches as "CcReferenceSignalCellID" and sends to ApplySettingsFree.
                if (this._CcReferenceSignalCellID != value)
                {
                    this._CcReferenceSignalCellID = value;
                    this.OnPropertyChanged(() => this.CcReferenceSignalCellID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReferenceSignalBoosting.
        /// </summary>
        [NumericEntry(3, 0.001, false)]
        [ReNaming(DisplayedText = "Cell Specific RS Power Boosting [dB]")]
        public double CcReferenceSignalBoosting
        {
            get
            {
                return this._CcReferenceSignalBoosting;
            }

            set
            {
                // A value is accepted only when ForciblySetting is true or the Test Model combo
                // box shows exactly "Off"; the string comparison is ordinal and case-sensitive.
                // Example: with "E-TM3.1" selected and ForciblySetting false, setting 3.0 stores
                // nothing, raises no notification and shows the warning dialog.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    // The double comparison is exact. Writing 1.0 over 1.0 does nothing. Writing
                    // 1.001 over 1.0 counts as a change and reaches ApplySettings through the
                    // handler.
                    if (this._CcReferenceSignalBoosting != value)
                    {
                        this._CcReferenceSignalBoosting = value;
                        // The handler's ApplySettings list names this property by its member name,
                        // "CcReferenceSignalBoosting". If the property is renamed without updating
                        // that list, its edits stop reaching the instrument.
                        this.OnPropertyChanged(() => this.CcReferenceSignalBoosting);
                    }
                }
                else
                {
                    // Rejection path: the dialog is modal, so the setter returns only after the
                    // user presses OK. The backing field keeps its previous value.
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReferenceSignalAntennaNumber.
        /// </summary>
        public SpecificAnalysisControl CcReferenceSignalAntennaNumber { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceSignalAntennaPort.
        /// </summary>
        [ReNaming(DisplayedText = "Antenna Port")]
        [NumericEntry(true)]
        public int CcReferenceSignalAntennaPort
        {
            get
            {
                return this._CcReferenceSignalAntennaPort;
            }

            set
            {
                // This uses the same guard as the boosting setters, so an antenna-port change is
                // refused while a test model other than "Off" is selected. The exception is a load
                // or reload, which raises ForciblySetting first. The value itself has no range
                // check, unlike the port count, which is limited to the combo-box choices 1, 2 and
                // 4.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcReferenceSignalAntennaPort != value)
                    {
                        this._CcReferenceSignalAntennaPort = value;
                        this.OnPropertyChanged(() => this.CcReferenceSignalAntennaPort);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PDSCHModulationScheme.
        /// </summary>
        public SpecificAnalysisControl CcPDSCHModulationScheme { get; set; }

        /// <summary>
        /// Gets or sets the BatchChannelEstimation
        /// </summary>
        public SpecificAnalysisControl CcBatchChannelEstimation { get; set; }

        /// <summary>
        /// Gets or sets the PBCH.
        /// </summary>
        public SpecificAnalysisControl CcPBCH { get; set; }

        /// <summary>
        /// Gets or sets the PBCHPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcPBCHPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the PBCHPowerBoosting.
        /// </summary>
        [ReNaming(DisplayedText = "PBCH Power Boosting [dB]")]
        [NumericEntry(3, 0.001, false)]
        public double CcPBCHPowerBoosting
        {
            get
            {
                return this._CcPBCHPowerBoosting;
            }

            set
            {
                // This is guarded like the other boosting values. LoadInstrumentInfo and
                // ReloadInstrumentInfo can still write it while a test model is selected, because
                // they raise ForciblySetting first. That is how instrument readings reach this
                // field even while user edits are locked.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPBCHPowerBoosting != value)
                    {
                        this._CcPBCHPowerBoosting = value;
                        // The handler matches "CcPBCHPowerBoosting" and calls ApplySettings.
                        // ApplySettings passes the whole segment object to
                        // VisaLte.ApplySettingsComponentCarrier, not just this value.
                        this.OnPropertyChanged(() => this.CcPBCHPowerBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PrimarySynchronizationSignal.
        /// </summary>
        public SpecificAnalysisControl CcPrimarySynchronizationSignal { get; set; }

        /// <summary>
        /// Gets or sets the PrimarySynchronizationSignalPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcPrimarySynchronizationSignalPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the PrimarySynchronizationSignalBoosting.
        /// </summary>
        [NumericEntry(3, 0.001, false)]
        [ReNaming(DisplayedText = "P-SS Power Boosting [dB]")]
        public double CcPrimarySynchronizationSignalBoosting
        {
            get
            {
                return this._CcPrimarySynchronizationSignalBoosting;
            }

            set
            {
                // This setter does not read the P-SS on/off or P-SS Power Auto combo boxes. A
                // boosting value is accepted whatever they show, subject only to the test-model
                // guard.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPrimarySynchronizationSignalBoosting != value)
                    {
                        this._CcPrimarySynchronizationSignalBoosting = value;
                        this.OnPropertyChanged(() => this.CcPrimarySynchronizationSignalBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the SecondarySynchronizationSignal.
        /// </summary>
        public SpecificAnalysisControl CcSecondarySynchronizationSignal { get; set; }

        /// <summary>
        /// Gets or sets the SecondarySynchronizationSignalPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcSecondarySynchronizationSignalPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the SecondarySynchronizationSignalBoosting.
        /// </summary>
        [NumericEntry(3, 0.001, false)]
        [ReNaming(DisplayedText = "S-SS Power Boosting [dB]")]
        public double CcSecondarySynchronizationSignalBoosting
        {
            get
            {
                return this._CcSecondarySynchronizationSignalBoosting;
            }

            set
            {
                // Like the P-SS value, this one ignores the S-SS on/off and power-auto combo
                // boxes. Only ForciblySetting and the Test Model text decide whether the value is
                // stored.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcSecondarySynchronizationSignalBoosting != value)
                    {
                        this._CcSecondarySynchronizationSignalBoosting = value;
                        this.OnPropertyChanged(() => this.CcSecondarySynchronizationSignalBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PDCCH.
        /// </summary>
        public SpecificAnalysisControl CcPDCCH { get; set; }

        /// <summary>
        /// Gets or sets the PDCCHPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcPDCCHPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the PDCCHPowerBoosting.
        /// </summary>
        [ReNaming(DisplayedText = "PDCCH Power Boosting [dB]")]
        [NumericEntry(3, 0.001, false)]
        public double CcPDCCHPowerBoosting
        {
            get
            {
                return this._CcPDCCHPowerBoosting;
            }

            set
            {
                // A failed check raises no notification. Neither ApplySettings nor
                // SetPropertyStateColor runs for the refused value, so the instrument is not
                // contacted.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPDCCHPowerBoosting != value)
                    {
                        this._CcPDCCHPowerBoosting = value;
                        this.OnPropertyChanged(() => this.CcPDCCHPowerBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PDCCHSymbolAuto.
        /// </summary>
        public SpecificAnalysisControl CcPDCCHSymbolAuto { get; set; }

        /// <summary>
        /// Gets or sets the PDCCHSymbolNumber.
        /// </summary>
        [ReNaming(DisplayedText = "Number of PDCCH Symbol")]
        [NumericEntry(true)]
        public int CcPDCCHSymbolNumber
        {
            get
            {
                return this._CcPDCCHSymbolNumber;
            }

            set
            {
                // There is no test-model guard here, so this value can change under any test
                // model. Its notification "CcPDCCHSymbolNumber" goes to ApplySettingsFree.
                // ReloadInstrumentInfo does not re-read it, so after a Bandwidth or Test Model
                // change it keeps the value last loaded or typed.
                if (this._CcPDCCHSymbolNumber != value)
                {
                    this._CcPDCCHSymbolNumber = value;
                    this.OnPropertyChanged(() => this.CcPDCCHSymbolNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PDCCHMapping.
        /// </summary>
        public SpecificAnalysisControl CcPDCCHMapping { get; set; }

        /// <summary>
        /// Gets or sets the PDCCHMappingFormat.
        /// </summary>
        public SpecificAnalysisControl CcPDCCHMappingFormat { get; set; }

        /// <summary>
        /// Gets or sets the PDCCHMappingNumber.
        /// </summary>
        [ReNaming(DisplayedText = "Number of PDCCHs")]
        [NumericEntry(true)]
        public int CcPDCCHMappingNumber
        {
            get
            {
                return this._CcPDCCHMappingNumber;
            }

            set
            {
                // Unlike CcPDCCHSymbolNumber, this PDCCH count is guarded by the test model and is
                // applied through ApplySettings, not ApplySettingsFree.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPDCCHMappingNumber != value)
                    {
                        this._CcPDCCHMappingNumber = value;
                        this.OnPropertyChanged(() => this.CcPDCCHMappingNumber);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PCFICH.
        /// </summary>
        public SpecificAnalysisControl CcPCFICH { get; set; }

        /// <summary>
        /// Gets or sets the PCFICHPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcPCFICHPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the PCFICHBoosting.
        /// </summary>
        [NumericEntry(3, 0.001, false)]
        [ReNaming(DisplayedText = "PCFICH Power Boosting [dB]")]
        public double CcPCFICHBoosting
        {
            get
            {
                return this._CcPCFICHBoosting;
            }

            set
            {
                // Every guarded setter checks permission first and change second. A refused value
                // therefore never reaches the equality comparison.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPCFICHBoosting != value)
                    {
                        this._CcPCFICHBoosting = value;
                        this.OnPropertyChanged(() => this.CcPCFICHBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PHICH.
        /// </summary>
        public SpecificAnalysisControl CcPHICH { get; set; }

        /// <summary>
        /// Gets or sets the PHICHPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcPHICHPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the PHICHBoosting.
        /// </summary>
        [NumericEntry(3, 0.001, false)]
        [ReNaming(DisplayedText = "PHICH Power Boosting [dB]")]
        public double CcPHICHBoosting
        {
            get
            {
                return this._CcPHICHBoosting;
            }

            set
            {
                // Because the guard comes before the equality check, rewriting the current value
                // still shows the dialog while a test model is selected. Example: the field holds
                // 1.0, "E-TM2" is selected, and 1.0 is written again. The dialog appears even
                // though nothing would have changed.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPHICHBoosting != value)
                    {
                        this._CcPHICHBoosting = value;
                        this.OnPropertyChanged(() => this.CcPHICHBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Gets or sets the PHICHNG.
        /// </summary>
        public SpecificAnalysisControl CcPHICHNG { get; set; }

        /// <summary>
        /// Gets or sets the PHICHDuration.
        /// </summary>
        public SpecificAnalysisControl CcPHICHDuration { get; set; }

        /// <summary>
        /// Gets or sets the PDSCHPowerAuto.
        /// </summary>
        public SpecificAnalysisControl CcPDSCHPowerAuto { get; set; }

        /// <summary>
        /// Gets or sets the PDSCHBoosting.
        /// </summary>
        [NumericEntry(3, 0.001, false)]
        [ReNaming(DisplayedText = "PDSCH Power Boosting [dB]")]
        public double CcPDSCHBoosting
        {
            get
            {
                return this._CcPDSCHBoosting;
            }

            set
            {
                // This is the last of the ten guarded numeric setters. Its notification name
                // "CcPDSCHBoosting" ends the handler's ApplySettings list.
                if (this.ForciblySetting || ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
                {
                    if (this._CcPDSCHBoosting != value)
                    {
                        this._CcPDSCHBoosting = value;
                        this.OnPropertyChanged(() => this.CcPDSCHBoosting);
                    }
                }
                else
                {
                    MessageBox.Show("Test Model is not OFF", "CombiView SmallCell", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Apply setting in segment to the instrument by TestModel.
        /// </summary>
        /// <returns>true when apply success, else false</returns>
        private bool ApplySettingsTestModel()
        {
            // The handler is detached before VisaLte is called, so a change notification raised
            // during the apply cannot re-enter SegmentComponentCarrier_PropertyChanged and start a
            // second apply. There is no try/finally: if VisaLte throws, AddPropertyChangedHandler
            // is skipped and the segment stays unsubscribed.
            bool ret = true;
            this.RemoveProperyChangedHandler();
            // Used only for Bandwidth and Test Model changes. The handler follows it with
            // ReloadInstrumentInfo, which re-reads the other settings from the instrument.
            ret = VisaLte.ApplySettingsComponentCarrierTestModel(this);
            this.AddPropertyChangedHandler();

            return ret;
        }

        /// <summary>
        /// Apply setting in segment to the instrument.
        /// </summary>
        /// <returns>true when apply success, else false</returns>
        public override bool ApplySettings()
        {
            bool ret = true;
            // This is the route for most edits. The handler calls it for every combo box except
            // Bandwidth and Test Model, and for ten of the twelve numeric properties. When at
            // least one subscription exists on entry, the remove/add pair leaves the same number
            // of subscriptions on exit.
            this.RemoveProperyChangedHandler();
            ret = VisaLte.ApplySettingsComponentCarrier(this);
            // Re-attaching casts and dereferences every combo box. Calling this before
            // LoadInstrumentInfo has built them throws NullReferenceException.
            this.AddPropertyChangedHandler();

            return ret;
        }

        /// <summary>
        /// Apply setting in segment to the instrument by free.
        /// </summary>
        /// <returns>true when apply success, else false</returns>
        private bool ApplySettingsFree()
        {
            bool ret = true;
            this.RemoveProperyChangedHandler();
            // Used only for CcReferenceSignalCellID and CcPDCCHSymbolNumber, the two numeric
            // properties without a test-model guard. The same remove/apply/add order and the same
            // behaviour on a thrown exception apply as in the other two apply routines.
            ret = VisaLte.ApplySettingsComponentCarrierFree(this);
            this.AddPropertyChangedHandler();

            return ret;
        }

        /// <summary>
        /// Load instrument information to segment.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The flag is raised for the whole load so instrument readings pass the guarded
            // setters even when the instrument reports a test model other than "Off".
            this.ForciblySetting = true;

            // Each combo box is created, filled with fixed choices and then set to the text the
            // instrument reports. The label passed to Create is what the handler's name lists use,
            // for example "Bandwidth [MHz]" rather than the ReNaming text "Bandwidth". Renaming a
            // label requires the same change in the handler.
            this.CcBandwidth = Ar2ComboBox.Create("Bandwidth [MHz]", null);
            this.CcBandwidth.Fill("20", "15", "10", "5", "3", "1.4");
            // This class subscribes its handler only at the end of this method. On a first load,
            // the selections and setter writes here therefore send nothing back to the instrument.
            this.CcBandwidth.SelectItemByDisplayText(VisaLte.GetBandwidth(0));

            this.CcTestModel = Ar2ComboBox.Create("Test Model", null);
            this.CcTestModel.Fill("Off", "E-TM1.1", "E-TM1.2", "E-TM2", "E-TM3.1", "E-TM3.2", "E-TM3.3");
            // Test Model is selected before any numeric value is read. ChkTestModeToEnableComboBox
            // at the end then sees the instrument's setting, even though the setters here ignore
            // it while ForciblySetting is true.
            this.CcTestModel.SelectItemByDisplayText(VisaLte.GetTestModel(0));

            this.CcReferenceSignalCellID = VisaLte.GetReferenceSignalCellID(0);
            // This guarded setter accepts the reading only because ForciblySetting is true,
            // whatever test model the instrument reports.
            this.CcReferenceSignalBoosting = VisaLte.GetReferenceSignalBoosting(0);

            this.CcSynchronizationMode = Ar2ComboBox.Create("Synchronization Mode", null);
            this.CcSynchronizationMode.Fill("RS", "SS");
            this.CcSynchronizationMode.SelectItemByDisplayText(VisaLte.GetSynchronizationMode(0));

            this.CcReferenceSignalMode = Ar2ComboBox.Create("Reference Signal Mode", null);
            this.CcReferenceSignalMode.Fill("Cell", "Auto");
            this.CcReferenceSignalMode.SelectItemByDisplayText(VisaLte.GetReferenceSignalMode(0));

            // The antenna-port count is limited to the three listed choices. The port number read
            // two steps later is a free integer with no range check in its setter.
            this.CcReferenceSignalAntennaNumber = Ar2ComboBox.Create("Number of Antenna Ports", null);
            this.CcReferenceSignalAntennaNumber.Fill("1", "2", "4");
            this.CcReferenceSignalAntennaNumber.SelectItemByDisplayText(VisaLte.GetReferenceSignalAntennaNumber(0));

            this.CcReferenceSignalAntennaPort = VisaLte.GetReferenceSignalAntennaPort(0);

            this.CcPDSCHModulationScheme = Ar2ComboBox.Create("PDSCH Modulation Scheme", null);
            this.CcPDSCHModulationScheme.Fill("QPSK", "16Qam", "64Qam", "Auto");
            this.CcPDSCHModulationScheme.SelectItemByDisplayText(VisaLte.GetPDSCHModulationScheme(0));

            this.CcBatchChannelEstimation = Ar2ComboBox.Create("Batch Channel Estimation", null);
            this.CcBatchChannelEstimation.Fill("Off", "On");
            this.CcBatchChannelEstimation.SelectItemByDisplayText(VisaLte.GetBatchChannelEstimation(0));

            // The Off/On pairs below all follow the create, fill and select pattern. The handler
            // recognises each by its label, such as "PBCH" or "PBCH Power Auto".
            this.CcPBCH = Ar2ComboBox.Create("PBCH", null);
            this.CcPBCH.Fill("Off", "On");
            this.CcPBCH.SelectItemByDisplayText(VisaLte.GetPBCH(0));

            this.CcPBCHPowerAuto = Ar2ComboBox.Create("PBCH Power Auto", null);
            this.CcPBCHPowerAuto.Fill("Off", "On");
            this.CcPBCHPowerAuto.SelectItemByDisplayText(VisaLte.GetPBCHPowerAuto(0));

            this.CcPBCHPowerBoosting = VisaLte.GetPBCHPowerBoosting(0);

            this.CcPrimarySynchronizationSignal = Ar2ComboBox.Create("P-SS", null);
            this.CcPrimarySynchronizationSignal.Fill("Off", "On");
            this.CcPrimarySynchronizationSignal.SelectItemByDisplayText(VisaLte.GetPrimarySynchronizationSignal(0));

            this.CcPrimarySynchronizationSignalPowerAuto = Ar2ComboBox.Create("P-SS Power Auto", null);
            this.CcPrimarySynchronizationSignalPowerAuto.Fill("Off", "On");
            this.CcPrimarySynchronizationSignalPowerAuto.SelectItemByDisplayText(VisaLte.GetPrimarySynchronizationSignalPowerAuto(0));

            this.CcPrimarySynchronizationSignalBoosting = VisaLte.GetPrimarySynchronizationSignalBoosting(0);

            this.CcSecondarySynchronizationSignal = Ar2ComboBox.Create("S-SS", null);
            this.CcSecondarySynchronizationSignal.Fill("Off", "On");
            this.CcSecondarySynchronizationSignal.SelectItemByDisplayText(VisaLte.GetSecondarySynchronizationSignal(0));

            this.CcSecondarySynchronizationSignalPowerAuto = Ar2ComboBox.Create("S-SS Power Auto", null);
            this.CcSecondarySynchronizationSignalPowerAuto.Fill("Off", "On");
            this.CcSecondarySynchronizationSignalPowerAuto.SelectItemByDisplayText(VisaLte.GetSecondarySynchronizationSignalPowerAuto(0));

            this.CcSecondarySynchronizationSignalBoosting = VisaLte.GetSecondarySynchronizationSignalBoosting(0);

            this.CcPDCCH = Ar2ComboBox.Create("PDCCH", null);
            this.CcPDCCH.Fill("Off", "On");
            this.CcPDCCH.SelectItemByDisplayText(VisaLte.GetPDCCH(0));

            this.CcPDCCHPowerAuto = Ar2ComboBox.Create("PDCCH Power Auto", null);
            this.CcPDCCHPowerAuto.Fill("Off", "On");
            this.CcPDCCHPowerAuto.SelectItemByDisplayText(VisaLte.GetPDCCHPowerAuto(0));

            this.CcPDCCHPowerBoosting = VisaLte.GetPDCCHPowerBoosting(0);

            this.CcPDCCHSymbolAuto = Ar2ComboBox.Create("PDCCH Symbol Auto", null);
            this.CcPDCCHSymbolAuto.Fill("Off", "On");
            this.CcPDCCHSymbolAuto.SelectItemByDisplayText(VisaLte.GetPDCCHSymbolAuto(0));

            // Loaded here, but ReloadInstrumentInfo does not re-read it. The same is true of
            // Bandwidth, Test Model and the cell ID.
            this.CcPDCCHSymbolNumber = VisaLte.GetPDCCHSymbolNumber(0);

            this.CcPDCCHMapping = Ar2ComboBox.Create("PDCCH Mapping", null);
            this.CcPDCCHMapping.Fill("Auto", "Full", "Easy");
            this.CcPDCCHMapping.SelectItemByDisplayText(VisaLte.GetPDCCHMapping(0));

            this.CcPDCCHMappingFormat = Ar2ComboBox.Create("PDCCH Format", null);
            this.CcPDCCHMappingFormat.Fill("0", "1", "2", "3");
            this.CcPDCCHMappingFormat.SelectItemByDisplayText(VisaLte.GetPDCCHMappingFormat(0));

            // Read as an integer and stored through a setter with the same test-model guard as the
            // boosting values.
            this.CcPDCCHMappingNumber = VisaLte.GetPDCCHMappingNumber(0);

            this.CcPCFICH = Ar2ComboBox.Create("PCFICH", null);
            this.CcPCFICH.Fill("Off", "On");
            this.CcPCFICH.SelectItemByDisplayText(VisaLte.GetPCFICH(0));

            this.CcPCFICHPowerAuto = Ar2ComboBox.Create("PCFICH Power Auto", null);
            this.CcPCFICHPowerAuto.Fill("Off", "On");
            this.CcPCFICHPowerAuto.SelectItemByDisplayText(VisaLte.GetPCFICHPowerAuto(0));

            this.CcPCFICHBoosting = VisaLte.GetPCFICHBoosting(0);

            this.CcPHICH = Ar2ComboBox.Create("PHICH", null);
            this.CcPHICH.Fill("Off", "On");
            this.CcPHICH.SelectItemByDisplayText(VisaLte.GetPHICH(0));

            this.CcPHICHPowerAuto = Ar2ComboBox.Create("PHICH Power Auto", null);
            this.CcPHICHPowerAuto.Fill("Off", "On");
            this.CcPHICHPowerAuto.SelectItemByDisplayText(VisaLte.GetPHICHPowerAuto(0));

            this.CcPHICHBoosting = VisaLte.GetPHICHBoosting(0);

            // SelectItemByDisplayText receives the getter's text unchanged. These four fill
            // strings are therefore the texts that the reported Ng value is looked up among.
            this.CcPHICHNG = Ar2ComboBox.Create("PHICH Ng", null);
            this.CcPHICHNG.Fill("Ng 1/6", "Ng 1/2", "Ng 1", "Ng 2");
            this.CcPHICHNG.SelectItemByDisplayText(VisaLte.GetPHICHNG(0));

            this.CcPHICHDuration = Ar2ComboBox.Create("PHICH Duration", null);
            this.CcPHICHDuration.Fill("Normal", "Extended");
            this.CcPHICHDuration.SelectItemByDisplayText(VisaLte.GetPHICHDuration(0));

            this.CcPDSCHPowerAuto = Ar2ComboBox.Create("PDSCH Power Auto", null);
            this.CcPDSCHPowerAuto.Fill("Off", "On");
            this.CcPDSCHPowerAuto.SelectItemByDisplayText(VisaLte.GetPDSCHPowerAuto(0));

            this.CcPDSCHBoosting = VisaLte.GetPDSCHBoosting(0);

            // This runs once all combo boxes exist. A loaded test model other than "Off" leaves
            // the 23 dependent combo boxes disabled from the start.
            this.ChkTestModeToEnableComboBox();

            // Subscribing last keeps the load itself from triggering any apply. Each call adds one
            // subscription on this segment, so calling LoadInstrumentInfo again makes the handler
            // run once more for each change to the segment's own properties.
            this.AddPropertyChangedHandler();

            // Clearing the flag re-enables the test-model guard for user edits made after the
            // load.
            this.ForciblySetting = false;
        }

        /// <summary>
        /// Reload instrument information to segment.
        /// </summary>
        public void ReloadInstrumentInfo()
        {
            // Called from the handler after a Bandwidth or Test Model change. The flag lets the
            // guarded setters accept the instrument's values even though the newly chosen test
            // model may not be "Off".
            this.ForciblySetting = true;

            // Detaching first keeps each selection and setter write below from re-entering the
            // handler and calling ApplySettings once per value. The combo boxes must already
            // exist, because they are dereferenced below without null checks.
            this.RemoveProperyChangedHandler();

            // Every setting is re-read except Bandwidth, Test Model, CcReferenceSignalCellID and
            // CcPDCCHSymbolNumber, which keep their current values.
            this.CcSynchronizationMode.SelectItemByDisplayText(VisaLte.GetSynchronizationMode(0));
            this.CcReferenceSignalMode.SelectItemByDisplayText(VisaLte.GetReferenceSignalMode(0));
            // Guarded values are written through their setters while ForciblySetting is true. An
            // equal value raises nothing. A different value raises a notification that this
            // handler does not receive, because it was detached above.
            this.CcReferenceSignalBoosting = VisaLte.GetReferenceSignalBoosting(0);
            this.CcReferenceSignalAntennaNumber.SelectItemByDisplayText(VisaLte.GetReferenceSignalAntennaNumber(0));
            this.CcReferenceSignalAntennaPort = VisaLte.GetReferenceSignalAntennaPort(0);
            this.CcPDSCHModulationScheme.SelectItemByDisplayText(VisaLte.GetPDSCHModulationScheme(0));

            this.CcBatchChannelEstimation.SelectItemByDisplayText(VisaLte.GetBatchChannelEstimation(0));
            this.CcPBCH.SelectItemByDisplayText(VisaLte.GetPBCH(0));
            this.CcPBCHPowerAuto.SelectItemByDisplayText(VisaLte.GetPBCHPowerAuto(0));
            this.CcPBCHPowerBoosting = VisaLte.GetPBCHPowerBoosting(0);
            this.CcPrimarySynchronizationSignal.SelectItemByDisplayText(VisaLte.GetPrimarySynchronizationSignal(0));
            this.CcPrimarySynchronizationSignalPowerAuto.SelectItemByDisplayText(VisaLte.GetPrimarySynchronizationSignalPowerAuto(0));
            this.CcPrimarySynchronizationSignalBoosting = VisaLte.GetPrimarySynchronizationSignalBoosting(0);
            this.CcSecondarySynchronizationSignal.SelectItemByDisplayText(VisaLte.GetSecondarySynchronizationSignal(0));
            this.CcSecondarySynchronizationSignalPowerAuto.SelectItemByDisplayText(VisaLte.GetSecondarySynchronizationSignalPowerAuto(0));
            this.CcSecondarySynchronizationSignalBoosting = VisaLte.GetSecondarySynchronizationSignalBoosting(0);

            // The PDCCH settings are re-read except the symbol number, which stays as loaded or as
            // last edited.
            this.CcPDCCH.SelectItemByDisplayText(VisaLte.GetPDCCH(0));
            this.CcPDCCHPowerAuto.SelectItemByDisplayText(VisaLte.GetPDCCHPowerAuto(0));
            this.CcPDCCHPowerBoosting = VisaLte.GetPDCCHPowerBoosting(0);
            this.CcPDCCHSymbolAuto.SelectItemByDisplayText(VisaLte.GetPDCCHSymbolAuto(0));
            this.CcPDCCHMapping.SelectItemByDisplayText(VisaLte.GetPDCCHMapping(0));
            this.CcPDCCHMappingFormat.SelectItemByDisplayText(VisaLte.GetPDCCHMappingFormat(0));
            this.CcPDCCHMappingNumber = VisaLte.GetPDCCHMappingNumber(0);

            this.CcPCFICH.SelectItemByDisplayText(VisaLte.GetPCFICH(0));
            this.CcPCFICHPowerAuto.SelectItemByDisplayText(VisaLte.GetPCFICHPowerAuto(0));
            this.CcPCFICHBoosting = VisaLte.GetPCFICHBoosting(0);

            this.CcPHICH.SelectItemByDisplayText(VisaLte.GetPHICH(0));
            this.CcPHICHPowerAuto.SelectItemByDisplayText(VisaLte.GetPHICHPowerAuto(0));
            this.CcPHICHBoosting = VisaLte.GetPHICHBoosting(0);
            this.CcPHICHNG.SelectItemByDisplayText(VisaLte.GetPHICHNG(0));
            this.CcPHICHDuration.SelectItemByDisplayText(VisaLte.GetPHICHDuration(0));

            this.CcPDSCHPowerAuto.SelectItemByDisplayText(VisaLte.GetPDSCHPowerAuto(0));
            this.CcPDSCHBoosting = VisaLte.GetPDSCHBoosting(0);

            // No property is written between re-attaching and clearing the flag, so the order of
            // these two steps does not change behaviour.
            this.AddPropertyChangedHandler();

            this.ForciblySetting = false;
        }

        /// <summary>
        /// Handle the PropertyChanged.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void SegmentComponentCarrier_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool ret = true;

            // Outside applet mode every notification is ignored. Nothing is sent to the instrument
            // and SetPropertyStateColor does not run.
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            // First group: the labels of every dependent combo box plus the member names of the
            // ten guarded numeric properties. Any of these re-applies the segment through
            // ApplySettings and returns before the later checks run.
            if ((e.PropertyName == "Synchronization Mode")
               || (e.PropertyName == "Reference Signal Mode")
               || (e.PropertyName == "Number of Antenna Ports")
               || (e.PropertyName == "PDSCH Modulation Scheme")
               || (e.PropertyName == "PBCH and Synchronization Signal Presence")
               || (e.PropertyName == "Batch Channel Estimation")
               || (e.PropertyName == "PBCH")
               || (e.PropertyName == "PBCH Power Auto")
               || (e.PropertyName == "P-SS")
               || (e.PropertyName == "P-SS Power Auto")
               || (e.PropertyName == "S-SS")
               || (e.PropertyName == "S-SS Power Auto")
               || (e.PropertyName == "PDCCH")
               || (e.PropertyName == "PDCCH Power Auto")
               || (e.PropertyName == "PDCCH Symbol Auto")
               || (e.PropertyName == "PDCCH Mapping")
               || (e.PropertyName == "PDCCH Format")
               || (e.PropertyName == "PCFICH")
               || (e.PropertyName == "PCFICH Power Auto")
               || (e.PropertyName == "PHICH")
               || (e.PropertyName == "PHICH Power Auto")
               || (e.PropertyName == "PHICH Ng")
               || (e.PropertyName == "PHICH Duration")
               || (e.PropertyName == "PDSCH Power Auto")
               || (e.PropertyName == "CcReferenceSignalBoosting")
               || (e.PropertyName == "CcReferenceSignalAntennaPort")
               || (e.PropertyName == "CcPBCHPowerBoosting")
               || (e.PropertyName == "CcPrimarySynchronizationSignalBoosting")
               || (e.PropertyName == "CcSecondarySynchronizationSignalBoosting")
               || (e.PropertyName == "CcPDCCHPowerBoosting")
               || (e.PropertyName == "CcPDCCHMappingNumber")
               || (e.PropertyName == "CcPCFICHBoosting")
               || (e.PropertyName == "CcPHICHBoosting")
               || (e.PropertyName == "CcPDSCHBoosting"))
            {
                // ApplySettings hands VisaLte the whole segment rather than the changed value
                // alone.
                ret = this.ApplySettings();
                // SetPropertyStateColor detaches and re-attaches this handler itself, so any
                // notification it causes is not handled a second time.
                this.SetPropertyStateColor();
                return;
            }

            // Bandwidth and Test Model take a four-step path: apply through the test-model
            // routine, recolor, reload from the instrument, then enable or disable the dependent
            // combo boxes. Example: choosing "E-TM1.1" sends it, reloads the other settings with
            // ForciblySetting raised and disables all 23 dependent combo boxes.
            if ((e.PropertyName == "Bandwidth [MHz]")
               || (e.PropertyName == "Test Model"))
            {
                ret = this.ApplySettingsTestModel();
                this.SetPropertyStateColor();
                // The reload runs after the apply, so the values read back come from the
                // instrument after the new bandwidth or test model was sent.
                this.ReloadInstrumentInfo();
                // Enablement is decided last, from the Test Model selection that triggered this
                // call.
                this.ChkTestModeToEnableComboBox();
                return;
            }

            // The two unguarded numeric properties go through ApplySettingsFree. Any property name
            // not listed in the three groups falls through without contacting the instrument.
            if ((e.PropertyName == "CcReferenceSignalCellID")
               || (e.PropertyName == "CcPDCCHSymbolNumber"))
            {
                // No reload follows here, unlike the Bandwidth and Test Model path; only
                // SetPropertyStateColor runs after the apply.
                ret = this.ApplySettingsFree();
                this.SetPropertyStateColor();
            }
        }

        /// <summary>
        /// Proccessing to Check TestModel And set Combobox Enabled/Disable.
        /// </summary>
        public void ChkTestModeToEnableComboBox()
        {
            bool ret = true;

            // The comparison with "Off" is exact and case-sensitive. "Off" enables the dependent
            // combo boxes, and every other text, such as "E-TM2", disables them.
            if (ExSpecificAnalysisControl.SelectedValue2Text(this.CcTestModel) == "Off")
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            // Only the 23 dependent combo boxes change. Bandwidth and Test Model are not in the
            // list and stay editable, which is how the test model can be set back to "Off". The
            // numeric properties rely on their setter guards instead.
            this.CcComboboxSetenabled(ret);
            return;
        }

        /// <summary>
        /// Set Combo Box Set enabled.
        /// </summary>
        /// <param name="EnabledStatus">Status of comboBox.</param>
        private void CcComboboxSetenabled(bool EnabledStatus)
        {
            // Applies one flag to a fixed list of 23 combo boxes. A combo box added to the segment
            // must also be added here, or it stays enabled under a test model.
            ExSpecificAnalysisControl.SetEnabled(this.CcSynchronizationMode, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcReferenceSignalMode, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcReferenceSignalAntennaNumber, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDSCHModulationScheme, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcBatchChannelEstimation, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPBCH, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPBCHPowerAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPrimarySynchronizationSignal, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPrimarySynchronizationSignalPowerAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcSecondarySynchronizationSignal, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcSecondarySynchronizationSignalPowerAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDCCH, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDCCHPowerAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDCCHSymbolAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDCCHMapping, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDCCHMappingFormat, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPCFICH, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPCFICHPowerAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPHICH, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPHICHPowerAuto, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPHICHNG, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPHICHDuration, EnabledStatus);
            ExSpecificAnalysisControl.SetEnabled(this.CcPDSCHPowerAuto, EnabledStatus);
        }

        /// <summary>
        /// Add handler of PropertyChanged of all property of segment.
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            // Subscribes the single handler to this segment's own PropertyChanged, which carries
            // the numeric properties, and to each of the 25 combo boxes. Unlike the remove method,
            // this has no null checks: a null control throws NullReferenceException, and a control
            // that is not an Ar2ComboBox throws InvalidCastException. Each call adds one more
            // subscription, so calls must alternate with RemoveProperyChangedHandler.
            this.PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);

            ((Ar2ComboBox)this.CcBandwidth).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcTestModel).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcSynchronizationMode).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcReferenceSignalMode).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcReferenceSignalAntennaNumber).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDSCHModulationScheme).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcBatchChannelEstimation).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPBCH).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPBCHPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPrimarySynchronizationSignal).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPrimarySynchronizationSignalPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcSecondarySynchronizationSignal).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcSecondarySynchronizationSignalPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDCCH).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDCCHPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDCCHSymbolAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDCCHMapping).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDCCHMappingFormat).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPCFICH).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPCFICHPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPHICH).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPHICHPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPHICHNG).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPHICHDuration).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            ((Ar2ComboBox)this.CcPDSCHPowerAuto).PropertyChanged += new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
        }

        /// <summary>
        /// Remove handler of PropertyChanged of all property of segment.
        /// </summary>
        public override void RemoveProperyChangedHandler()
        {
            // Removal uses a new delegate for the same method and target. .NET treats that as
            // equal to the subscribed delegate, so the existing subscription is detached. For a
            // standard field-like event, removing when nothing is attached changes nothing.
            this.PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);

            // The null checks let this run before LoadInstrumentInfo has built the combo boxes.
            // Each check skips only the control that is missing.
            if (this.CcBandwidth != null)
            {
                ((Ar2ComboBox)this.CcBandwidth).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcTestModel != null)
            {
                ((Ar2ComboBox)this.CcTestModel).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcSynchronizationMode != null)
            {
                ((Ar2ComboBox)this.CcSynchronizationMode).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcReferenceSignalMode != null)
            {
                ((Ar2ComboBox)this.CcReferenceSignalMode).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcReferenceSignalAntennaNumber != null)
            {
                ((Ar2ComboBox)this.CcReferenceSignalAntennaNumber).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDSCHModulationScheme != null)
            {
                ((Ar2ComboBox)this.CcPDSCHModulationScheme).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcBatchChannelEstimation != null)
            {
                ((Ar2ComboBox)this.CcBatchChannelEstimation).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPBCH != null)
            {
                ((Ar2ComboBox)this.CcPBCH).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPBCHPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcPBCHPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPrimarySynchronizationSignal != null)
            {
                ((Ar2ComboBox)this.CcPrimarySynchronizationSignal).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPrimarySynchronizationSignalPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcPrimarySynchronizationSignalPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcSecondarySynchronizationSignal != null)
            {
                ((Ar2ComboBox)this.CcSecondarySynchronizationSignal).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcSecondarySynchronizationSignalPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcSecondarySynchronizationSignalPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDCCH != null)
            {
                ((Ar2ComboBox)this.CcPDCCH).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDCCHPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcPDCCHPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDCCHSymbolAuto != null)
            {
                ((Ar2ComboBox)this.CcPDCCHSymbolAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDCCHMapping != null)
            {
                ((Ar2ComboBox)this.CcPDCCHMapping).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDCCHMappingFormat != null)
            {
                ((Ar2ComboBox)this.CcPDCCHMappingFormat).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPCFICH != null)
            {
                ((Ar2ComboBox)this.CcPCFICH).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPCFICHPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcPCFICHPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPHICH != null)
            {
                ((Ar2ComboBox)this.CcPHICH).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPHICHPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcPHICHPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPHICHNG != null)
            {
                ((Ar2ComboBox)this.CcPHICHNG).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPHICHDuration != null)
            {
                ((Ar2ComboBox)this.CcPHICHDuration).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }

            if (this.CcPDSCHPowerAuto != null)
            {
                ((Ar2ComboBox)this.CcPDSCHPowerAuto).PropertyChanged -= new PropertyChangedEventHandler(this.SegmentComponentCarrier_PropertyChanged);
            }
        }

        /// <summary>
        /// Set Color of all propertys.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // The handler is detached while the base SetPropertyStateColor overload runs for every
            // property, so any notification it raises does not trigger an apply. The handler is
            // re-attached at the end.
            this.RemoveProperyChangedHandler();

            // Each call pairs an expression naming the property with its public state flag. The
            // base overload receives whatever values those flags hold at this moment.
            this.SetPropertyStateColor(() => this.CcBandwidth, this.CcBandwidthState);
            this.SetPropertyStateColor(() => this.CcTestModel, this.CcTestModelState);
            this.SetPropertyStateColor(() => this.CcSynchronizationMode, this.CcSynchronizationModeState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalMode, this.CcReferenceSignalModeState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalCellID, this.CcReferenceSignalCellIDState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalBoosting, this.CcReferenceSignalBoostingState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalAntennaNumber, this.CcReferenceSignalAntennaNumberState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalAntennaPort, this.CcReferenceSignalAntennaPortState);
            this.SetPropertyStateColor(() => this.CcPDSCHModulationScheme, this.CcPDSCHModulationSchemeState);
            this.SetPropertyStateColor(() => this.CcBatchChannelEstimation, this.CcBatchChannelEstimationState);
            this.SetPropertyStateColor(() => this.CcPBCH, this.CcPBCHState);
            this.SetPropertyStateColor(() => this.CcPBCHPowerAuto, this.CcPBCHPowerAutoState);
            this.SetPropertyStateColor(() => this.CcPBCHPowerBoosting, this.CcPBCHPowerBoostingState);
            this.SetPropertyStateColor(() => this.CcPrimarySynchronizationSignal, this.CcPrimarySynchronizationSignalState);
            this.SetPropertyStateColor(() => this.CcPrimarySynchronizationSignalPowerAuto, this.CcPrimarySynchronizationSignalPowerAutoState);
            this.SetPropertyStateColor(() => this.CcPrimarySynchronizationSignalBoosting, this.CcPrimarySynchronizationSignalBoostingState);
            this.SetPropertyStateColor(() => this.CcSecondarySynchronizationSignal, this.CcSecondarySynchronizationSignalState);
            this.SetPropertyStateColor(() => this.CcSecondarySynchronizationSignalPowerAuto, this.CcSecondarySynchronizationSignalPowerAutoState);
            this.SetPropertyStateColor(() => this.CcSecondarySynchronizationSignalBoosting, this.CcSecondarySynchronizationSignalBoostingState);
            this.SetPropertyStateColor(() => this.CcPDCCH, this.CcPDCCHState);
            this.SetPropertyStateColor(() => this.CcPDCCHPowerAuto, this.CcPDCCHPowerAutoState);
            this.SetPropertyStateColor(() => this.CcPDCCHPowerBoosting, this.CcPDCCHPowerBoostingState);
            this.SetPropertyStateColor(() => this.CcPDCCHSymbolAuto, this.CcPDCCHSymbolAutoState);
            this.SetPropertyStateColor(() => this.CcPDCCHSymbolNumber, this.CcPDCCHSymbolNumberState);
            this.SetPropertyStateColor(() => this.CcPDCCHMapping, this.CcPDCCHMappingState);
            this.SetPropertyStateColor(() => this.CcPDCCHMappingFormat, this.CcPDCCHMappingFormatState);
            this.SetPropertyStateColor(() => this.CcPDCCHMappingNumber, this.CcPDCCHMappingNumberState);
            this.SetPropertyStateColor(() => this.CcPCFICH, this.CcPCFICHState);
            this.SetPropertyStateColor(() => this.CcPCFICHPowerAuto, this.CcPCFICHPowerAutoState);
            this.SetPropertyStateColor(() => this.CcPCFICHBoosting, this.CcPCFICHBoostingState);
            this.SetPropertyStateColor(() => this.CcPHICH, this.CcPHICHState);
            this.SetPropertyStateColor(() => this.CcPHICHPowerAuto, this.CcPHICHPowerAutoState);
            this.SetPropertyStateColor(() => this.CcPHICHBoosting, this.CcPHICHBoostingState);
            this.SetPropertyStateColor(() => this.CcPHICHNG, this.CcPHICHNGState);
            this.SetPropertyStateColor(() => this.CcPHICHDuration, this.CcPHICHDurationState);
            this.SetPropertyStateColor(() => this.CcPDSCHPowerAuto, this.CcPDSCHPowerAutoState);
            this.SetPropertyStateColor(() => this.CcPDSCHBoosting, this.CcPDSCHBoostingState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalCellID, this.CcReferenceSignalCellIDState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalBoosting, this.CcReferenceSignalBoostingState);
            this.SetPropertyStateColor(() => this.CcReferenceSignalAntennaPort, this.CcReferenceSignalAntennaPortState);
            this.SetPropertyStateColor(() => this.CcPBCHPowerBoosting, this.CcPBCHPowerBoostingState);
            this.SetPropertyStateColor(() => this.CcPrimarySynchronizationSignalBoosting, this.CcPrimarySynchronizationSignalBoostingState);
            this.SetPropertyStateColor(() => this.CcSecondarySynchronizationSignalBoosting, this.CcSecondarySynchronizationSignalBoostingState);
            this.SetPropertyStateColor(() => this.CcPDCCHPowerBoosting, this.CcPDCCHPowerBoostingState);
            this.SetPropertyStateColor(() => this.CcPDCCHSymbolNumber, this.CcPDCCHSymbolNumberState);
            this.SetPropertyStateColor(() => this.CcPDCCHMappingNumber, this.CcPDCCHMappingNumberState);
            this.SetPropertyStateColor(() => this.CcPCFICHBoosting, this.CcPCFICHBoostingState);
            this.SetPropertyStateColor(() => this.CcPHICHBoosting, this.CcPHICHBoostingState);
            this.SetPropertyStateColor(() => this.CcPDSCHBoosting, this.CcPDSCHBoostingState);

            // Re-attaching needs every combo box to exist, just as in AddPropertyChangedHandler.
            this.AddPropertyChangedHandler();
        }

        /// <summary>
        /// Init status.
        /// </summary>
        public override void InitPropertyState()
        {
            // Resets all 37 state flags to true, the values they hold after construction. This
            // method only writes the fields. The base SetPropertyStateColor overload receives the
            // new values the next time SetPropertyStateColor runs.
            this.CcBandwidthState = true;
            this.CcTestModelState = true;
            this.CcSynchronizationModeState = true;
            this.CcReferenceSignalModeState = true;
            this.CcReferenceSignalCellIDState = true;
            this.CcReferenceSignalBoostingState = true;
            this.CcReferenceSignalAntennaNumberState = true;
            this.CcReferenceSignalAntennaPortState = true;
            this.CcPDSCHModulationSchemeState = true;
            this.CcBatchChannelEstimationState = true;
            this.CcPBCHState = true;
            this.CcPBCHPowerAutoState = true;
            this.CcPBCHPowerBoostingState = true;
            this.CcPrimarySynchronizationSignalState = true;
            this.CcPrimarySynchronizationSignalPowerAutoState = true;
            this.CcPrimarySynchronizationSignalBoostingState = true;
            this.CcSecondarySynchronizationSignalState = true;
            this.CcSecondarySynchronizationSignalPowerAutoState = true;
            this.CcSecondarySynchronizationSignalBoostingState = true;
            this.CcPDCCHState = true;
            this.CcPDCCHPowerAutoState = true;
            this.CcPDCCHPowerBoostingState = true;
            this.CcPDCCHSymbolAutoState = true;
            this.CcPDCCHSymbolNumberState = true;
            this.CcPDCCHMappingState = true;
            this.CcPDCCHMappingFormatState = true;
            this.CcPDCCHMappingNumberState = true;
            this.CcPCFICHState = true;
            this.CcPCFICHPowerAutoState = true;
            this.CcPCFICHBoostingState = true;
            this.CcPHICHState = true;
            this.CcPHICHPowerAutoState = true;
            this.CcPHICHBoostingState = true;
            this.CcPHICHNGState = true;
            this.CcPHICHDurationState = true;
            this.CcPDSCHPowerAutoState = true;
            this.CcPDSCHBoostingState = true;
        }
    }
}
