using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interface for the ViewModel of the node of a limit tree.
    /// </summary>
    public interface ILimitViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Gets a collection with the chidrens of this node.
        /// </summary>
        ReadOnlyObservableCollection<ILimitViewModel> Children
        {
            // Read-only to consumers, so only the implementing node adds or removes children.
            // Additions and removals reach bindings through the collection's own change
            // notifications.
            get;
        }

        /// <summary>
        /// Gets the limits associated with this node.
        /// </summary>
        /// <remarks>Only leaf nodes have limits.</remarks>
        ConfigLimitsStd Limits
        {
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this node or any tree below it is selected.
        /// </summary>
        bool IsSelected
        {
            get;
            // Views bind to these flags through INotifyPropertyChanged, so setters are expected to
            // raise PropertyChanged. Otherwise selection and expansion go out of sync with the
            // tree.
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this node is expanded to show the underlying tree.
        /// </summary>
        /// <remarks>
        /// The value only applies to non-leaf nodes.
        /// </remarks>
        bool IsExpanded
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this node should be invalid.
        /// </summary>
        /// <remarks>
        /// The value only applies to leaf nodes.
        /// </remarks>
        bool IsInvalid
        {
            get;
            set;
        }
    }
}
