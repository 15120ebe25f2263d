using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    [Serializable]
    public class MeasurementGate: DependencyObject, INotifyPropertyChanged,
                                  IReadApplySettings, IDataErrorInfo
    {
        #region PrivateConstants

        /// <summary>
        /// Gate values here are in milliseconds and the instrument values are a thousandth of them.
        /// For example, the 0.05 ms default width is written as 0.00005, and an instrument start of
        /// 0.002 reads back as 2 ms.
        /// </summary>
        private const double scaleFactor = 1e3;        
        /// <summary>
        /// Width must stay within 0 to 200 ms and start within -10 to 200 ms. ValidateWidth and
        /// ValidateStart check these ranges, and any violation blocks ApplySettings.
        /// </summary>
        private const double gateWidthUpperLimit = 200.0; 
        private const double gateWidthLowerLimit = 0.0; 
        private const double defaultGateWidth = 0.05;
        private const double gateStartUpperLimit = 200;
        private const double gateStartLowerLimit = -10;
        private const double defaultGateStart = 0;
        private const SegmentGateType defaultGateType =
            SegmentGateType.Packet; 

        #endregion

        #region PrivateProerties

        /// <summary>
        /// Number of this gate.
        /// </summary>
        private int number;
        private bool isAssigned;

        private SegmentGateType gateType;
        private double start;
        private double width;
        private bool isFixed;

        /// <summary>
        /// Flag is set to indicate if isassigned property has changed.
        /// The changes will be applied to SRT in ApplySettings method.
        /// </summary>
        private bool isAssignedChanged;

        /// <summary>
        /// Flag is set to indicate if Gate type property has changed.
        /// The changes will be applied to SRT in ApplySettings method.
        /// </summary>
        private bool typeChanged;
        /// <summary>
        /// Flag is set to indicate if Gate Start property has changed.
        /// The changes will be applied to SRT in ApplySettings method.
        /// </summary>
        private bool startChanged;
        /// <summary>
        /// Flag is set to indicate if Gate Width property has changed.
        /// The changes will be applied to SRT in ApplySettings method.
        /// </summary>
        private bool widthChanged;

        /// <summary>
        /// The instrument link is not serialized, so a deserialized gate has none. ReadSettings and
        /// ApplySettings do nothing until Initialize supplies one.
        /// </summary>
        [NonSerialized]
        private GateSettings gateSettings;
        private ObservableCollection<SegmentMeasurement> assignedMeasurements;
        #endregion

        /// <summary>
        /// The property names raised in PropertyChanged and checked in the indexer.
        /// </summary>
        private static class PropertyString
        {
            public const string IsAssigned = "IsAssigned";
            public const string GateType = "GateType";
            public const string IsUserConfigured = "IsUserConfigured";
            public const string Start = "Start";
            public const string Width = "Width";
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless constructor is required for serializing
        /// the measurement gate object.
        /// </summary>
        public MeasurementGate()
        {
            this.assignedMeasurements =
                new ObservableCollection<SegmentMeasurement>();
            this.IsAssigned = false; //must be placed here;
            this.gateSettings = null;
            this.number = 0; //default value
            /*
             * Set default property values. Using setter properties
             * will also set the changed flag of the properties, since
             * the flag will be used in ApplySettings.
             */
            this.SetDefaultValues();            
        }
        
        public MeasurementGate(int number)
        {
            this.assignedMeasurements =
                new ObservableCollection<SegmentMeasurement>();
            this.IsAssigned = false; //must be placed here;
            this.gateSettings = null;
            this.number = number;
            // Defaults go straight into the fields, so no changed flag is set. Only
            // ApplySettings(true) sends these defaults to the instrument.
            this.SetDefaultValues();            
        }

        /// <summary>
        /// Initilizes the underlying gate settings object.
        /// </summary>
        /// <param name="gateSettings">underlying gate settings object.</param>
        /// <param name="isFixed">can the properties be changed.</param>
        public void Initialize(GateSettings gateSettings, bool isFixed)
        {
            this.gateSettings = gateSettings;
            // A fixed gate is never written by ApplySettings, whatever its flags.
            this.isFixed = isFixed;
        }

        #endregion

        #region AssignmentOperations
        /// <summary>
        /// Assign the gate to the measurement if it is not already assigned.
        /// Set the corresponding flags to update the settings in the
        /// underlying SRT2 instrument object.
        /// </summary>
        /// <param name="measurement"></param>
        public void AssignMeasurement(SegmentMeasurement measurement)
        {
            // Duplicates are ignored, so assigning the same measurement twice leaves the list and
            // the change flag as they were.
            if (!this.assignedMeasurements.Contains(measurement))
            {
                this.assignedMeasurements.Add(measurement);                
                this.IsAssigned = true;
                this.isAssignedChanged = true;
            }
        }

        /// <summary>
        /// Remove the gate from the assignment list of the measurement if it
        /// is currently assigned. Set the corresponding flags to update the
        /// settings in the underlying SRT2 instrument object.
        /// </summary>
        public void UnAssignMeasurement(SegmentMeasurement measurement)
        {
            if (this.assignedMeasurements.Contains(measurement))
            {
                this.assignedMeasurements.Remove(measurement);                
                // The gate stays assigned while any measurement still uses it.
                this.IsAssigned = this.assignedMeasurements.Count > 0;
                this.isAssignedChanged = true;
            }
        }

        #endregion

        #region InstrumentCommunication
        /// <summary>
        /// Read the corresponding properties from the underlying instrument
        /// </summary>
        public void ReadSettings()
        {
            // Nothing is read until Initialize has supplied the instrument settings.
            if (this.gateSettings != null)
            {
                /*
                 * Do not use IsAssigned here, since GateSettings does not
                 * expose an Enabled property ! 
                 */
                this.GateType = gateSettings.GateType;
                // Values read back go through the setters, so any value that differs raises
                // PropertyChanged and sets its changed flag. The next ApplySettings then writes it
                // back.
                this.Width = gateSettings.Width * scaleFactor;
                this.Start = gateSettings.Start * scaleFactor;
            }
        }

        /// <summary>
        /// Satisfy interface requirements.
        /// </summary>
        public virtual void ApplyDefaultSettings()
        {
        }

        /// <summary>
        /// Apply underlying settings to the instrument. The parameter indicates
        /// if the individual properties change flags should be ignored.
        /// 
        /// This methods checks the respective flags. If the properties have
        /// changed or forceUpdate is true, the underlying instrument settings
        /// will be updated.
        /// 
        /// Also validation is performed, without valid properties, 
        /// no instrument communication is peformed. 
        /// </summary>
        /// <param name="forceUpdate">Indicates if the apply has no effect if
        /// no settings has changed</param>
        public void ApplySettings(bool forceUpdate)
        {
            if (this.gateSettings != null)
            {
                // A validation error or a fixed gate blocks every write, including Enabled. The
                // flags stay set, so the change is sent on a later call once the gate is valid.
                if (string.IsNullOrEmpty(this.Error) && !isFixed)
                {
                    if (this.isAssignedChanged || forceUpdate)
                    {
                        // Enabled is written even when the gate is unassigned, so unassigning
                        // switches the instrument gate off.
                        gateSettings.Enabled = this.IsAssigned;
                        this.isAssignedChanged = false;
                    }
                    // For an unassigned gate, type, start and width are not written and their
                    // flags are kept. They go out once the gate is assigned again.
                    if (this.IsAssigned)
                    {                        
                        if (this.typeChanged || forceUpdate)
                        {
                            gateSettings.GateType = this.GateType;                          
                        }
                        if (this.startChanged || forceUpdate)
                        {
                            gateSettings.Start = this.Start / scaleFactor;
                        }
                        if (this.widthChanged || forceUpdate)
                        {
                            gateSettings.Width = this.Width / scaleFactor;
                        }
                        // Flags are cleared only after the writes above. isAssignedChanged is
                        // handled separately.
                        ResetSettingsChangedFlags();
                    }
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Gate {0}", this.number.ToString());
        }
        #endregion

        #region Validation
        public string Error
        {            
            get
            {
                // An empty result means all values are valid, which ApplySettings relies on.
                // Messages are joined with CRLF and the trailing one is trimmed.
                string errorOutput = string.Empty;
                /* 
                 * Test each property and indicate the error if any.
                 */
                string errorMessage = this.ValidateStart();
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorOutput += string.Format("{0}\r\n", errorMessage);
                }
                errorMessage = this.ValidateWidth();
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorOutput += string.Format("{0}\r\n", errorMessage);
                }
                return (errorOutput.TrimEnd(new char[] { '\n', '\r' }));
            }
        }

        /// <summary>
        /// Only Start and Width are validated. Every other property name yields an empty string,
        /// meaning no error.
        /// </summary>
        public string this[string propertyName]
        {   
            get
            {   
                /*
                 * Test each property and indicate the error if any.
                 */
                if (propertyName == PropertyString.Start)
                {
                    return ValidateStart();
                }
                else if (propertyName == PropertyString.Width)
                {
                    return ValidateWidth();
                }
                return string.Empty;        
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The setter only notifies. AssignMeasurement and UnAssignMeasurement set
        /// isAssignedChanged themselves.
        /// </summary>
        public bool IsAssigned
        {
            get
            {
                return isAssigned;
            }
            set
            {
                if (this.isAssigned != value)
                {
                    this.isAssigned = value;
                    OnPropertyChanged(PropertyString.IsAssigned);
                }
            }
        }
        public bool IsUserConfigured
        {
            get
            {
                return (this.gateType == SegmentGateType.User);
            }
        }
        public bool IsFixed
        {
            get
            {
                return this.isFixed;
            }
        }
        public string Name
        {
            get
            {
                return this.ToString();
            }
        }

        /// <summary>
        /// Number appears in Name and in validation messages. Setting it raises no change
        /// notification.
        /// </summary>
        public int Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
            }
        }

        /// <summary>
        /// Sets the SRT2 instruments gate type for this gate.
        /// The option GateType.userConfigured enables gate start
        /// and width properties setting.
        /// <see cref="Start"/>
        /// <see cref="Width"/>
        /// </summary>        
        public SegmentGateType GateType
        {
            get
            {
                return this.gateType;
            }
            set
            {
                if (this.gateType != value)
                {
                    this.gateType = value;
                    this.typeChanged = true;
                    OnPropertyChanged(PropertyString.GateType);
                    // IsUserConfigured depends on the gate type, so bindings to it are notified
                    // too.
                    OnPropertyChanged(PropertyString.IsUserConfigured);
                }
            }
        }

        /// <summary>
        /// Measurement location of the gate to be used if
        /// GateType is property is set to user configured
        /// if the gate is not fixed.
        /// Setting this property to a new value sets its changed flag.
        /// <see cref="IsFixed"/>
        /// <see cref="GateType"/>
        /// </summary>
        public double Start
        {
            get
            {
                return this.start;
            }
            set
            {
                // The comparison is exact. Assigning an equal value raises no event and leaves the
                // flag unchanged.
                if (this.start != value)
                {
                    this.start = value;
                    this.startChanged = true;
                    OnPropertyChanged(PropertyString.Start);
                }
            }
        }

        /// <summary>
        /// Measurement width of the gate to be used if
        /// GateType is property is set to user configured
        /// if the gate is not fixed.
        /// Setting this property to a new value sets its changed flag.
        /// <see cref="IsFixed"/>
        /// <see cref="GateType"/>
        /// </summary>
        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                if (this.width != value)
                {
                    this.width = value;
                    this.widthChanged = true;
                    OnPropertyChanged(PropertyString.Width);
                }
            }
        }

        /// <summary>
        /// Return the measurements currently assigned to this gate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ReadOnlyCollection<SegmentMeasurement>
                      AssignedMeasurements
        {
            get
            {
                // Each call returns a new read-only wrapper over the live list. It reflects later
                // assignments, and callers cannot change the list through it.
                return new ReadOnlyCollection<SegmentMeasurement>(
                   assignedMeasurements);                
            }
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Raise PropertyChanged event for this class.
        /// </summary>
        /// <param name="name">Property that has been changed</param>
        protected void OnPropertyChanged(string name)
        {
            // The check avoids a null reference when no handler is attached.
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this,new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Resets the changed flags of the properties, when a settings save is
        /// performed to the underlying instrument.
        /// </summary>
        void ResetSettingsChangedFlags()
        {            
            // isAssignedChanged is not cleared here. ApplySettings clears it when Enabled is
            // written.
            this.typeChanged = false;
            this.startChanged = false;
            this.widthChanged = false;
        }

        /// <summary>
        /// Sets the default values of the properties. Warning, do not use the
        /// properties,
        /// since they will set the change flags and this method is called in
        /// the constructor.
        /// </summary>
        private void SetDefaultValues()
        {
            // Fields are set directly so that construction raises no events and sets no changed
            // flags.
            this.width = defaultGateWidth;
            this.start = defaultGateStart;
            this.gateType = defaultGateType;
        }
      
        /// <summary>
        /// Performs validation of the property Start.
        /// </summary>
        /// <returns>string,error message is returned if property is invalid</returns>
        private string ValidateStart()
        {
            // The label includes the gate number, so the message identifies which gate is out of
            // range.
            return CaptureSegment.ValidateSetting(this.Start,
                                gateStartUpperLimit, gateStartLowerLimit,
                                string.Format("Gate {0} Start Time", this.Number), 
                                "ms");
        }
        /// <summary>
        /// Performs validation of the property Width.
        /// </summary>
        /// <returns>string,error message is returned if property is invalid</returns>
        private string ValidateWidth()
        {
            return CaptureSegment.ValidateSetting(this.Width,
                                gateWidthUpperLimit, gateWidthLowerLimit,
                                string.Format("Gate {0} Width", this.Number),
                                "ms");
        }
        #endregion

    }
}
