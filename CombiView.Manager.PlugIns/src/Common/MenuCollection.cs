using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// The menu entries that the instrument managers hang under one parent menu.
    /// </summary>
    public class MenuCollection
    {
        private Collection<MenuEntryPoint> menus = new Collection<MenuEntryPoint>();

        public ReadOnlyCollection<MenuEntryPoint> Menus
        {
            get { return new ReadOnlyCollection<MenuEntryPoint>(this.menus); }
        }

        public void Add(MenuEntryPoint menu)
        {
            this.menus.Add(menu);
        }
    }
}
