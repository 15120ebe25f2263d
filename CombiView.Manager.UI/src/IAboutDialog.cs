using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// Shows the Manager's about information: the loaded applets and instrument managers.
    /// </summary>
    public interface IAboutDialog
    {
        void ShowAboutDialog(ReadOnlyCollection<IAboutInfo> applets, ReadOnlyCollection<IAboutInfo> instruments);
    }
}
