/*
 * Holds one numeric limit setting and links it to an instrument through delegates given to
 * Initialize, which must run before reading or applying. ReadSettings fetches the instrument
 * value, scales and rounds it, and stores it through Value. Edits to Value set a changed flag and
 * raise PropertyChanged. ApplySettings writes the value back, unscaled, when it changed or is
 * forced and validation passes, then clears the flag. Validation against the lower and upper
 * limits is reported through IDataErrorInfo.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    [Serializable()]
    public class MeasurementLimit : DependencyObject, INotifyPropertyChanged, IReadApplySettings, IDataErrorInfo         
    {
        public MeasurementLimit()
        {
            name = string.Empty;
            units = string.Empty;
            valueChanged = false;
            // NaN marks the value as unset, so Initialize knows to substitute its default.
            value = double.NaN;
        }

        public MeasurementLimit(string name, string units)
        {
            this.name = name;
            this.units = units;
            valueChanged = false;
            value = double.NaN;
        }

        #region Member Variables
        string name, units;
        double value;

        /// <summary>
        /// Instrument values are multiplied by this on read and divided by it on write: with 1000,
        /// a raw 0.0025 shows as 2.5 and 2.5 is written back as 0.0025.
        /// </summary>
        double scaleFactor;

        bool valueChanged;

        Func<double> limitPropertyToRead;
        Func<double, double> limitPropertyToSet;

        int valueAccuracy;

        double valueUpperLimit;
        double valueLowerLimit;
        #endregion

        #region Public Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Units
        {
            get { return units; }
            set { units = value; }
        }
        public double Value
        {
            get { return value; }
            set
            {
                // Since NaN never equals itself, assigning NaN always counts as a change.
                if (this.value != value)
                {
                    this.value = value;
                    valueChanged = true;

                    OnPropertyChanged("Value");
                }
            }
        }

        public bool ValueChanged
        {
            get
            {
                return valueChanged;
            }
        }

        public string ValueFormat
        {
            get 
            {
                // A valueAccuracy of 2 gives "F2", two decimal places.
                return string.Format("F{0}", valueAccuracy);
            }
        }
       
        #endregion

        #region IReadApplySettings Members

        public void ReadSettings()
        {
            if (limitPropertyToRead != null)
            {
                // read the value from the instrument
                Value = Math.Round(limitPropertyToRead() * scaleFactor, valueAccuracy);
            }
        }

        public virtual void ApplyDefaultSettings()
        {
        }

        public void ApplySettings(bool forceUpdate)
        {
            // only apply the settings if they have been changed
            if (valueChanged || forceUpdate) 
            {
                // A failing validation skips the write and leaves valueChanged set.
                if (string.IsNullOrEmpty(Error))
                {
                    if (limitPropertyToSet != null)
                    {
                        limitPropertyToSet(value / scaleFactor);

                        valueChanged = false;
                    }
                }
            }
        }

        #endregion

        internal void Initialize(double scaleFactor, Func<double> limitPropertyToRead, Func<double, double> limitPropertyToSet, int valueAccuracy, double valueUpperLimit, double valueLowerLimit, double defaultValue)
        {
        
            this.scaleFactor = scaleFactor;
            this.limitPropertyToRead = limitPropertyToRead;
            this.limitPropertyToSet = limitPropertyToSet;
            this.valueAccuracy = valueAccuracy;

            this.valueUpperLimit = valueUpperLimit;
            this.valueLowerLimit = valueLowerLimit;

            // The field is set directly, so the default raises no event and does not mark the
            // value changed; a value already set is kept.
            if (double.IsNaN(value))
                value = defaultValue;
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return ValidateLimit(); }
        }

        public string this[string propertyName]
        {
            get
            {
                if (propertyName == "Value")
                    return ValidateLimit();
                
                return string.Empty;
            }
        }
      
        #endregion

        #region Private Member Functions

        string ValidateLimit()
        {
            // An empty or null result counts as valid, as ApplySettings checks.
            return CaptureSegment.ValidateSetting(Value, valueUpperLimit, valueLowerLimit, name, units);
        }
        #endregion
    }
}
