/*
 * Edits the capture configuration's auto-level time for a dialog, showing it multiplied by 1000
 * and labelled in ms, so a stored 0.005 appears as 5. Edits go through the AutoLevelTime setter,
 * which raises PropertyChanged; the handler attached in the constructor copies the value back
 * divided by 1000, but only when it lies in range. The IDataErrorInfo indexer reports out-of-range
 * values, and the close command stays disabled until the value is valid again.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class AdvancedConfigurationViewModel : BindableObject, IDataErrorInfo
    {
        /// <summary>
        /// Converts between the stored value and the displayed one in both directions: multiplied
        /// on load, divided on write-back.
        /// </summary>
        private const double AutoLevelTimeScaleFactor = 1000.0;
        /// <summary>
        /// Inclusive bounds on the displayed value, used by the validation, the error text and the
        /// close command's can-execute check.
        /// </summary>
        private const double MinAutoLevelTime = 0.05;
        private const double MaxAutoLevelTime = 100.0;

        private CaptureConfig captureConfig;
        private DelegateCommand defaultAutoLevelTimeCommand;
        private DelegateCommand closeCommand;
        private Dispatcher uiDispatcher;

        // Properties
        private double autoLevelTime;
        private bool canSetDownconversionMethod;

        public AdvancedConfigurationViewModel(CaptureConfig captureConfig, bool canSetDownconversionMethod)
        {
            uiDispatcher = Dispatcher.CurrentDispatcher;
            
			this.captureConfig = captureConfig;

            // Assigned before the PropertyChanged handler is attached, so loading the value does
            // not write it back to the configuration.
            AutoLevelTime = this.captureConfig.AutoLevelTime * AutoLevelTimeScaleFactor;

            CanSetDownconversionMethod = canSetDownconversionMethod;

            CreateCommands();

            PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);
        }

        public double AutoLevelTime
        {
            get
            {
                return autoLevelTime;
            }
            set
            {
                // Equal values raise no notification, so setting the same number again does not
                // reach the write-back handler.
                if (value != autoLevelTime)
                {
                    autoLevelTime = value;
                    OnPropertyChanged(() => AutoLevelTime);
                }
            }
        }

        public bool CanSetDownconversionMethod
        {
            get
            {
                return canSetDownconversionMethod;
            }
            set
            {
                if (value != canSetDownconversionMethod)
                {
                    canSetDownconversionMethod = value;
                    OnPropertyChanged(() => CanSetDownconversionMethod);
                }
            }
        }        

        public ICommand DefaultAutoLevelTimeCommand
        {
            get
            {
                return defaultAutoLevelTimeCommand;
            }
        }

        public Action CloseAction { get; set; }

        public ICommand CloseCommand
        {
            get
            {
                return closeCommand;
            }
        }

        #region IDataErrorInfo members
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        public string this[string propertyName]
        {
            get
            {
                string result = null;
                // A null result tells WPF binding the property has no error; AutoLevelTime is the
                // only property checked.
                if (propertyName == "AutoLevelTime" && !IsAutoLevelTimeValid())
                {
                    result = string.Format("Auto-level Time must be between {0:F3} and {1:F3} ms.",
                        MinAutoLevelTime, MaxAutoLevelTime);
                }

                return result;
            }
        }
        #endregion IDataErrorInfo members

        private void CreateCommands()
        {
            defaultAutoLevelTimeCommand = new DelegateCommand(param => DefaultAutoLevelTimeCommandExecute());
            closeCommand = new DelegateCommand(canExecute => CloseExecute(), canExecute => CloseCommandCanExecute());
        }

        private void DefaultAutoLevelTimeCommandExecute()
        {
            // Goes through the property setter, so the handler stores 5 / 1000 = 0.005 in the
            // configuration.
            AutoLevelTime = 5; // ms
        }

        private bool CloseCommandCanExecute()
        {
            return IsAutoLevelTimeValid();
        }

        private void CloseExecute()
        {
            if (CloseAction != null)
            {
                CloseAction();
            }
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Out-of-range edits stay only in the view model; the configuration keeps its last
            // valid value.
            if (e.PropertyName == "AutoLevelTime" && IsAutoLevelTimeValid())
            {
                captureConfig.AutoLevelTime = AutoLevelTime / AutoLevelTimeScaleFactor;
            }
        }

        private bool IsAutoLevelTimeValid()
        {
            // Example: 0.05 and 100 pass, 0.04 and 100.5 fail.
            return (MinAutoLevelTime <= AutoLevelTime && AutoLevelTime <= MaxAutoLevelTime);
        }
    }
}
