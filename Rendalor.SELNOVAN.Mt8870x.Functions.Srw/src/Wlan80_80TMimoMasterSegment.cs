using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// WLAN 80+80MHz TxTest-Mimo SEGMENT
    /// </summary>
    public abstract class Wlan80_80TMimoMasterSegment : Wlan80_80BaseSegment
    {
        private bool disposed;
        /// <summary>
        /// Slaves are held here so that Dispose can detach the handler from each one.
        /// </summary>
        private Collection<Wlan80_80TMimoSlaveSegment> slaves = new Collection<Wlan80_80TMimoSlaveSegment>();

        /// <summary>
        /// Initializes a new instance of the Wlan80_80TMimoMasterSegment class.
        /// </summary>
        public Wlan80_80TMimoMasterSegment() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Wlan80_80TMimoMasterSegment class.
        /// </summary>
        /// <param name="mt8870xSrw">Mt8870xSrw driver.</param>
        /// <param name="mt8870xOptions">Mt8870xOptions driver.</param>
        /// <param name="container">Container object to hold this segment.</param>
        public Wlan80_80TMimoMasterSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) : base(mt8870xSrw, mt8870xOptions, container)
        {
        }

        /// <summary>
        /// Gets the tmimo slaves.
        /// </summary>
        protected Collection<Wlan80_80TMimoSlaveSegment> Slaves
        {
            get 
            {
                return slaves;
            }
        }

        #region Adding slaves

        /// <summary>
        /// Adds the slave segment.
        /// </summary>
        /// <param name="slaveSegment">The slave segment.</param>
        public void AddSlaveSegment(Wlan80_80TMimoSlaveSegment slaveSegment)
        {
            slaves.Add(slaveSegment);

            // Each slave added is subscribed once per call, so adding the same slave twice
            // subscribes it twice.
            slaveSegment.PropertyChanged += SlaveSegmentPropertyChangedHandler;
        }

        #endregion Adding slaves

        #region Clean-up, et al.

        /// <summary>
        /// Stops listening to event and disposes this object.
        /// </summary>
        /// <param name="disposing">Whether or not to dispose this object.</param>
        protected override void Dispose(bool disposing)
        {
            // Guards against a repeated Dispose running unsubscription and base disposal twice.
            if (!disposed)
            {
                // Unsubscribing stops slaves from keeping the master alive and from changing its
                // Enabled state after disposal.
                foreach (Wlan80_80TMimoSlaveSegment slave in slaves)
                {
                    slave.PropertyChanged -= SlaveSegmentPropertyChangedHandler;
                }

                // Call base class implementation
                base.Dispose(disposing);

                // Set only after base disposal completes, so if base.Dispose throws, a later call
                // retries.
                disposed = true;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of any slave objects, and matches the
        /// PendingEnabledState flag on the master.  This allows the IsChanged flag
        /// to be cleared when a slave calls ApplySettings.
        /// </summary>
        private void SlaveSegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // Copies the slave's pending state rather than its applied one, so the master
                // follows the slave before settings are applied.
                Enabled = (sender as Wlan80_80TMimoSlaveSegment).PendingEnabledState;
            }
        }
#endregion
    }
}
