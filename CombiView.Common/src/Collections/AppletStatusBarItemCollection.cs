using System.Collections.ObjectModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.Collections
{
    /// <summary>
    /// The items of the status bar, found by their Id.
    /// </summary>
    public class AppletStatusBarItemCollection : ObservableCollection<IAppletStatusBarItem>
    {
        /// <summary>
        /// Gets the item with the given Id; throws when there is none.
        /// </summary>
        public IAppletStatusBarItem this[string id]
        {
            get { return this.First(item => item.Id == id); }
        }
    }
}
