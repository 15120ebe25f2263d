/*
 * Gives the manager's menu entry points as a read-only collection, exposed through a property.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Manager;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
    /// <summary>Interface for the Manager menu
    /// </summary>
    public interface IManagerMenu
    {
        ReadOnlyCollection<MenuEntryPoint> GetMenus { get; }
    }
}
