/*
 * Describes one graph for display: identity, size, visibility, title, background, border and
 * thickness. It also exposes read-only observable collections of axes, markers, gates, traces,
 * limits, labels and drop-down panels, and limits share the IDataTrace type with traces. Property
 * changes are notified, and ToggleGraphDisplay is a plain EventHandler event.
 */
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IGraph : INotifyPropertyChanged
    {
        Guid UniqueIdentity { get; }

        GraphSize GraphSize { get; set; }

        Brush Background { get; }

        Brush Border { get; }

        double BorderThickness { get; }

        bool Visible { get; set; }

        string Title { get; }

        ReadOnlyObservableCollection<AxisInfo> Axes { get; }

        ReadOnlyObservableCollection<MarkerInfo> Markers { get; }

        ReadOnlyObservableCollection<GateInfo> Gates { get; }

        ReadOnlyObservableCollection<IDataTrace> Traces { get; }

        ReadOnlyObservableCollection<IDataTrace> Limits { get; }

        ReadOnlyObservableCollection<GraphLabelInfo> Labels { get; }

        ReadOnlyObservableCollection<object> DropDownPanels { get; }

        event EventHandler ToggleGraphDisplay;
    }
}
