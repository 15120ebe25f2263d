/*
 * Sets out what a viewer offers: a change-notifying list of analysis settings that can be deleted
 * or disabled, the capture, trigger and path-loss parts, and hooks for selections in the capture
 * trace. A separate interface lets a viewer announce that it is closing and say whether it may
 * close.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
    public interface IViewer : IDisposable, INotifyPropertyChanged
    {
        ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection { get; }

        bool CanDeleteAnalysisSettings { get; }
        bool IsDeleteAnalysisSettingsEnabled { get; }

        bool CanDisableAnalysisSettings { get; }
        bool IsDisableAnalysisSettingsEnabled { get; }

        bool SettingsAreNumbered { get; }

        ICaptureControl CaptureControl { get; }
        ITriggerIndicator TriggerIndicator { get; }
        ITraceInfo CaptureTrace { get; }
        IPathLossConfiguration PathLossConfiguration { get; }
        IPathLossStatusIndicator PathLossStatusIndicator { get; }

        void DeleteAnalysisSettings(IAnalysisSettings selectedSettings);
        void DeleteAllAnalysisSettings();

        /// <summary>
        /// Calls that hand the viewer the packet or segment just chosen in the capture trace.
        /// </summary>
        void CaptureTracePacketSelected(IPacketInfo packetSelected);
        void CaptureTraceSegmentSelected(ISegmentInfo segmentSelected);
    }

    /// <summary>
    /// Kept apart from IViewer, so closing control is a separate contract from IViewer.
    /// </summary>
    public interface IViewerClosureManagement
    {
        event EventHandler ViewerClosing;

        bool CanViewerClose();
    }
}
