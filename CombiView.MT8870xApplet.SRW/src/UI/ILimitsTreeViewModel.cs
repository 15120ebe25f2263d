using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interface for the view model used in the limit selection tree.
    /// </summary>
    public interface ILimitsTreeViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Occurs when the ViewModel requests the View to close.
        /// </summary>
        event EventHandler CloseRequested;

        /// <summary>
        /// Gets the root node of the limit tree.
        /// </summary>
        ReadOnlyObservableCollection<ILimitViewModel> LimitViews
        {
            // Despite being called the root, this holds the top-level nodes. A tree view binds to
            // it directly, and each node's Children supplies the next level.
            get;
        }

        /// <summary>
        /// Gets or sets the limits of the currently selected node.
        /// </summary>
        ConfigLimitsStd SelectedLimits
        {
            get;
            // Settable so that choosing a node in the view can push that node's limits back into
            // the view model.
            set;
        }

        /// <summary>
        /// Gets the standard of the node that should be selected when the tree is first brought up.
        /// </summary>
        /// <remarks>
        /// Only nodes of type StandardNode have a value.
        /// </remarks>
        WirelessStandard InitialNodeStandard
        {
            get;
        }

        /// <summary>
        /// Gets the bandwidth of the node that should be selected when the tree is first brought up.
        /// </summary>
        /// <remarks>
        /// Only nodes of type BandwidthNode have a value.
        /// </remarks>
        LimitBandwidth InitialNodeBandwidth
        {
            get;
        }

        /// <summary>
        /// Gets the power class of the node that should be selected when the tree is first brought up.
        /// </summary>
        /// <remarks>
        /// Only nodes of type PowerClassNode have a value.
        /// </remarks>
        Wlan80211pPowerClass InitialNodePowerClass
        {
            get;
        }

        /// <summary>
        /// Gets the command to close the View.
        /// </summary>
        ICommand CloseCommand
        {
            // The view model asks for closing only through CloseRequested, so the code hosting the
            // view must subscribe to that event to actually close it.
            get;
        }
    }
}
