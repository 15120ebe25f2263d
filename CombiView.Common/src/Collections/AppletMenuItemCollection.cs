using System.Collections.ObjectModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.Collections
{
    /// <summary>
    /// The items of a menu, in display order, found by their Id.
    /// </summary>
    public class AppletMenuItemCollection : ObservableCollection<IAppletMenuItem>
    {
        /// <summary>
        /// Gets the item with the given Id; throws when there is none.
        /// </summary>
        public IAppletMenuItem this[string id]
        {
            get { return this.First(item => item.Id == id); }
        }

        /// <summary>
        /// Returns the index of the first item with the given Id, or -1 when there is none.
        /// </summary>
        public int IndexOf(string id)
        {
            for (int index = 0; index < Count; index++)
            {
                if (this[index].Id == id)
                {
                    return index;
                }
            }
            return -1;
        }

        public void InsertBefore(string id, IAppletMenuItem item)
        {
            Insert(IndexOf(id), item);
        }

        public void InsertAfter(string id, IAppletMenuItem item)
        {
            Insert(IndexOf(id) + 1, item);
        }
    }
}
