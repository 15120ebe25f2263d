/*
 * Lets an implementer receive a reference to the WPF panel hosting it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface ICombiViewPanel
    {
        void HostingPanelReference(Panel hostingPanel);
    }
}
