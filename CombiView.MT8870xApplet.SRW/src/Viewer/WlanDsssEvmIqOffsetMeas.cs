/*
 * Shows the IQ offset of a WLAN DSSS EVM result as one numeric row, present only while the
 * viewer's Enabled flag is set and kept in step with the measurement's IqOffsetEnabled. A change
 * to Enabled writes the flag back and rebuilds the list. UpdateNumericResults rebuilds the list on
 * the captured dispatcher's thread before running the base update.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanDsssEvmIqOffsetMeas : BaseSegmentMeasurement
    {
        private WlanDsssEvmMeasurement wlanDsssEvmMeasurement;

        private Dispatcher dispatcher;

        bool disposed;

        public WlanDsssEvmIqOffsetMeas(WlanDsssEvmMeasurement wlanDsssEvmMeasurement) : base("IQ Offset", wlanDsssEvmMeasurement)
        {
            // Enabled is copied in before ViewerPropertyChanged is attached, so this first
            // assignment is not written back to the measurement.
            Enabled = wlanDsssEvmMeasurement.IqOffsetEnabled;

            this.wlanDsssEvmMeasurement = wlanDsssEvmMeasurement;
            PropertyChanged += ViewerPropertyChanged;
            dispatcher = Dispatcher.CurrentDispatcher;
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {            
            dispatcher.Invoke(DispatcherPriority.Send, new Action(delegate()
            { 
                UpdateResults();
            }));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                wlanDsssEvmMeasurement.IqOffsetEnabled = Enabled;
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // The list is cleared every time, so disabling leaves it empty and enabling adds the
            // single row again.
            ClearNumericResults();

            if (Enabled)
            {
                AddResults(wlanDsssEvmMeasurement.EvmResult);
            }
        }

        private void AddResults(WlanDsssEvmResult result)
        {
            // The lambda reads IqOffset from the result object passed in here each time it is
            // evaluated, so the row shows that object's current value.
            Add(new BaseNumericResult("IQ Offset (dB)", () => result.IqOffset, "{0:F2}"));
        }
    }
}
