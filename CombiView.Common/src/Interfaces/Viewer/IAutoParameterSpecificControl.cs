/*
 * Supplies a WPF control plus the dependency property, binding mode and value converter used to
 * bind it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.Viewer
{
    public interface IAutoParameterSpecificControl
    {
        Control Control { get;  }
        BindingMode BindingMode { get; }
        DependencyProperty DependencyProperty { get; }
        IValueConverter ValueConverter { get; }
    }
}
