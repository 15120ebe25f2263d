/*
 * Shows the instrument's true MIMO connection status to a view. The constructor reads the status
 * once through GetConnectionStatus, which can be called again to refresh. Each refresh rebuilds
 * the segment list from the driver's status for connection 0. It then replaces each segment's IP
 * address with the one in the matching analysis settings, when such settings exist. A failed read
 * is logged and shown through Message instead of being thrown.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;

    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    
    public class TrueMimoStatusViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The same collection instance is cleared and refilled on each refresh, so a bound view
        /// keeps its reference and sees the changes through collection notifications.
        /// </summary>
        private ObservableCollection<TrueMimoSegmentStatusViewModel> segmentStatus = new ObservableCollection<TrueMimoSegmentStatusViewModel>();

        private PropertyChangedEventHandler pm;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Retries the compare-exchange until no other thread replaced pm between the read and
            // the swap, so concurrent subscribers are not lost; remove works the same way.
            add { PropertyChangedEventHandler handler = pm; PropertyChangedEventHandler prevhandler; do { prevhandler = handler; PropertyChangedEventHandler newhandler = (PropertyChangedEventHandler)Delegate.Combine(prevhandler, value); handler = System.Threading.Interlocked.CompareExchange(ref pm, newhandler, prevhandler); } while (handler != prevhandler); }
            remove { PropertyChangedEventHandler handler = pm; PropertyChangedEventHandler prevhandler; do { prevhandler = handler; PropertyChangedEventHandler newhandler = (PropertyChangedEventHandler)Delegate.Remove(prevhandler, value); handler = System.Threading.Interlocked.CompareExchange(ref pm, newhandler, prevhandler); } while (handler != prevhandler); }
        }

        private string message;

        /// <summary>
        /// Last status read from the driver; a failed read leaves the previous value in place,
        /// which is null before the first successful read.
        /// </summary>
        private TrueMimoStatus instrumentTrueMimoStatus;

        private SRWApplet applet;

        private Mt8870xSrw mt8870xSrw;

        private ObservableCollection<IAnalysisSettings> analysisSettings;

        public TrueMimoStatusViewModel(SRWApplet applet, Mt8870xSrw mt8870xSrw, ObservableCollection<IAnalysisSettings> analysisSettings)
        {
            this.applet = applet;
            this.mt8870xSrw = mt8870xSrw;
            this.analysisSettings = analysisSettings;
            // Message is cleared before the status is read, so an error text set while reading is
            // not wiped by this assignment.
            this.Message = string.Empty;
            this.GetConnectionStatus();
        }

        private void OnPropertyChanged(string prop)
        {
            // Raises the event only when at least one handler has subscribed.
            if (this.pm != null)
            {
                this.pm(this, new PropertyChangedEventArgs(prop));
            }
        }

        public ObservableCollection<TrueMimoSegmentStatusViewModel> SegmentStatus
        {
            get { return this.segmentStatus; }
        }
        
        public string Message
        {
            get { return this.message; }
            set
            {
                if (this.message != value)
                {
                    this.message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        public void GetConnectionStatus()
        {
            try
            {
                // Index 0 selects the first true MIMO connection.
                this.instrumentTrueMimoStatus = this.mt8870xSrw.Status.SRWireless.TrueMimo.Connection(0);
            }
            catch (Exception e)
            {
                this.HandleTrueMimoException("Error getting the connection status", e);
            }

            // Runs whether or not the read threw, rebuilding the list from whatever status is
            // held.
            this.SaveStatus(this.instrumentTrueMimoStatus);

            for (int i = 0; i < this.SegmentStatus.Count; i++)
            {
                // Segment numbers start at 1 while the settings list starts at 0, so segment 3
                // maps to index 2. That index is used only if the list has at least 3 entries and
                // entry 2 is a BaseSegmentAnalysis. Otherwise the instrument's address stays.
                int settingsIndex = SegmentStatus[i].SegmentNumber - 1;

                if (analysisSettings.Count > settingsIndex && (analysisSettings[settingsIndex] is BaseSegmentAnalysis))
                {
                    BaseSegmentAnalysis segmentAnalysis = (BaseSegmentAnalysis)analysisSettings[settingsIndex];
                    SegmentStatus[i].IpAddress = segmentAnalysis.CapturePacketSegmentSettings.IpAddress;
                }
            }
        }

        private void SaveStatus(TrueMimoStatus newTrueMimoStatus)
        {
            // Clearing first means a null status leaves the list empty rather than stale.
            this.SegmentStatus.Clear();

            if (newTrueMimoStatus == null)
            {
                return;
            }

            for (int i = 0; i < newTrueMimoStatus.SegmentStatus.Count; i++)
            {
                this.SegmentStatus.Add(new TrueMimoSegmentStatusViewModel(
                    newTrueMimoStatus.SegmentStatus[i].SegmentNumber,
                    newTrueMimoStatus.SegmentStatus[i].IpAddress,
                    newTrueMimoStatus.SegmentStatus[i].IsConnected));
            }
        }

        private void HandleTrueMimoException(string description, Exception ex)
        {
            // For example: "Error getting the connection status:", a line break, then the
            // exception's own message.
            this.Message = string.Format("{0}:{1}{2}", description, Environment.NewLine, ex.Message);
            SRWApplet.LogException("CombiView SRW Applet encountered the following error while configuring the true mimo settings", ex);
        }

        public ICommand CloseCommand
        {
            get
            {
                // Created on first read and reused afterwards; the setter may replace it.
                if (this.closeCommand == null)
                {
                    this.closeCommand = new CloseCommand(this);
                }

                return this.closeCommand;
            }

            set
            {
                this.closeCommand = value;
            }
        }

        private ICommand closeCommand;

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        public void TrueMimoClose()
        {
            // Only resets the message; the segment list is left as it is.
            this.Message = string.Empty;
        }
    }
}
