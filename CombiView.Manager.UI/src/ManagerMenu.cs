using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// This is a class representing all of the plug-ins' menu entries.
    /// </summary>
    public class ManagerMenu
    {
        /// <summary>
        /// This is a collection of all of the root menu items.
        /// </summary>
        private Collection<ToolStripMenuItem> menuItems;

        /// <summary>
        /// Constructor for the reports manager menu.
        /// </summary>
        public ManagerMenu()
        {
            menuItems = new Collection<ToolStripMenuItem>();
        }

        /// <summary>
        /// Gets the read only collection of menu items.  The Reports Manager uses this to retreive all of the menu items that have been registered.
        /// </summary>
        public ReadOnlyCollection<ToolStripMenuItem> MenuItems { get { return new ReadOnlyCollection<ToolStripMenuItem>(menuItems); } }

        /// <summary>
        /// This is a method that adds a new root menu.
        /// </summary>
        /// <param name="name">Name of the menu to be added</param>
        public void AddRootMenu(string name)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(name);
            // Adding a root does not check for duplicates; a second root with the same text is
            // never found by GetRootMenu, since the first match wins.
            menuItems.Add(item);
        }

        /// <summary>
        /// Method that adds a new child menu entry.
        /// </summary>
        /// <param name="childMenu">The menu entry to be added.</param>
        /// <param name="addToTopOfParent">A flag indicating whether the child menu should be added to the top of the parent menu controls.</param>
        public void AddChildMenu(MenuEntryPoint childMenu, bool addToTopOfParent)
        {
            ToolStripMenuItem rootMenu = this.GetRootMenu(childMenu.Parent);
            if (rootMenu != null)
            {
                // If no root menu matches childMenu.Parent, the entry is silently dropped; the
                // root must be added first.
                this.AddMenuItemsRecursively(this.AddMenuItem(childMenu, rootMenu, addToTopOfParent), childMenu);
            }
        }

        /// <summary>
        /// Method that adds a menu separator to the Reports Manager menu.
        /// </summary>
        /// <param name="rootMenuName">The name of the parent menu to which to add the menu separator.</param>
        public void AddMenuSeparator(string rootMenuName)
        {
            this.AddMenuSeparator(rootMenuName, false);
        }

        /// <summary>
        /// Method that adds a menu separator to the Reports Manager menu.
        /// </summary>
        /// <param name="rootMenuName">The name of the parent menu to which to add the menu separator.</param>
        /// <param name="addToTopOfParent">A flag indicating whether the menu separator should be added to the top of the parent menu controls.</param>
        public void AddMenuSeparator(string rootMenuName, bool addToTopOfParent)
        {
            ToolStripMenuItem parentMenuItem = this.GetRootMenu(rootMenuName);
             if (parentMenuItem != null)
             {
                 // Create a new separator item
                 ToolStripSeparator separator = new ToolStripSeparator();
                 if (addToTopOfParent)
                 {
                     // Add the new item as the first child of the parent menu
                     parentMenuItem.DropDownItems.Insert(0, separator);
                 }
                 else
                 {
                     // Add the new item as the last child of the parent menu
                     parentMenuItem.DropDownItems.Add(separator);
                 }
             }
        }

        /// <summary>
        /// Method to add the child entries for the passed in menu item (recursively if the menu item has children itself!).
        /// </summary>
        /// <param name="menuItem">The parent menu to which the children should be added.</param>
        /// <param name="menuComponent">The 'MenuComponent' representing the parent.</param>
        private void AddMenuItemsRecursively(ToolStripMenuItem menuItem, MenuComponent menuComponent)
        {
            // Iterate over all of the child items in the 'menuComponent'
            foreach (MenuComponent item in menuComponent.Items)
            {
                // Add the child to the display menu and then any of its children recursively
                this.AddMenuItemsRecursively(this.AddMenuItem(item, menuItem, false), item);
            }
        }

        /// <summary>
        /// Method that adds a menu item based upon the passed in 'MenuComponent' and parent 'ToolStripMenuItem'.  If the parent menu item is 'null', nothing is added.
        /// </summary>
        /// <param name="menuComponent">The child menu component to add.</param>
        /// <param name="existingMenuItem">The parent menu component which to add the child to.</param>
        /// <param name="addToTopOfParent">A flag indicating whether the new menu item should be added to the top of the parent menu controls.</param>
        /// <returns>The 'ToolStripMenuItem' added to the existing menu or 'null' if the parent menu could not be found.</returns>
        private ToolStripMenuItem AddMenuItem(MenuComponent menuComponent, ToolStripMenuItem existingMenuItem, bool addToTopOfParent)
        {
            ToolStripMenuItem item = null;
            ToolStripMenuItem recentlyCreatedItem = null;
            // A null parent makes this method return null. The recursion then passes null down and
            // every descendant is skipped too.
            if (existingMenuItem != null)
            {
                // A separator is always appended at the end and addToTopOfParent is ignored. The
                // method returns null, so the recursive caller receives null and adds nothing
                // beneath a separator.
                if (menuComponent.IsSeparator)
                {
                    // This is a menu separator
                    existingMenuItem.DropDownItems.Add(new ToolStripSeparator());
                }
                else
                {
                    // Create the new menu item
                    recentlyCreatedItem = this.CreateMenuItemFromComponent(menuComponent);
                    // When an entry with the same text already exists, the new item is dropped and
                    // the existing one is returned. Its children then merge under that entry
                    // instead of creating a duplicate branch.
                    if (!this.IsMenuItemAlreadyPresent(existingMenuItem.DropDownItems, recentlyCreatedItem, out item))
                    {
                        if (addToTopOfParent)
                        {
                            // Insert the new menu item as the first child of the exiting menu
                            existingMenuItem.DropDownItems.Insert(0, recentlyCreatedItem);
                        }
                        else
                        {
                            // Add the new menu item as the last child of the existing menu
                            existingMenuItem.DropDownItems.Add(recentlyCreatedItem);
                        }
                    }
                    else
                    {
                        // The discarded item has already subscribed to its component's
                        // PropertyChanged and Click events, so it stays referenced by the
                        // component.
                        recentlyCreatedItem = item;
                    }
                }
            }

            return recentlyCreatedItem;
        }

        /// <summary>
        /// Method that creates a new menu item from the passed in 'MenuComponent'.
        /// </summary>
        /// <param name="menuComponent">The 'MenuComponent' which should be wrapped in a display item..</param>
        /// <returns>The 'ToolStripMenuItem' menu item that wraps the passed in 'MenuComponent'.</returns>
        private ToolStripMenuItem CreateMenuItemFromComponent(MenuComponent menuComponent)
        {
            ManagerToolStripMenuItem item = new ManagerToolStripMenuItem(menuComponent);
            item.Click += MenuItemClicked;
            return item;
        }

        /// <summary>
        /// Method that gets the root menu with specified name.
        /// </summary>
        /// <param name="rootMenuName">The name of the root menu to retreive.</param>
        /// <returns>The root menu with a matching name or 'null' if a root menu could not be found with a matching name.</returns>
        private ToolStripMenuItem GetRootMenu(string rootMenuName)
        {
            foreach (ToolStripMenuItem item in menuItems)
            {
                // The root name comparison ignores ampersands but, unlike the child check, is
                // case-sensitive. A null rootMenuName throws inside StripOutAmpersands.
                if (this.StripOutAmpersands(item.Text).Equals(this.StripOutAmpersands(rootMenuName)))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Method that determines whether the passed in menu item has already been added to a 'ToolStripItemCollection'.
        /// </summary>
        /// <param name="menuItems">The collection of menu items to be searched through.</param>
        /// <param name="menuItem">The menu item to search for in the collection.</param>
        /// <param name="existingEntry">Out parameter of the existing entry if it could be found and the 'menuItem' is present in the 'menuItems' collection.</param>
        /// <returns>A value indicating whether the passed in menu item has already been added to a 'ToolStripItemCollection'.</returns>
        private bool IsMenuItemAlreadyPresent(ToolStripItemCollection menuItems, ToolStripMenuItem menuItem, out ToolStripMenuItem existingEntry)
        {
            if (menuItem != null)
            {
                foreach (ToolStripItem item in menuItems)
                {
                    // The match ignores ampersands and case, so "&File" and "file" count as the
                    // same entry. A separator is skipped by type because its text would otherwise
                    // match other empty text.
                    if (item.GetType() != typeof(ToolStripSeparator) && (this.StripOutAmpersands(item.Text).Equals(this.StripOutAmpersands(menuItem.Text), StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // The cast assumes every non-separator entry in the collection is a
                        // ToolStripMenuItem; any other ToolStripItem with matching text throws
                        // here.
                        existingEntry = (ToolStripMenuItem)item;
                        return true;
                    }
                }
            }

            existingEntry = null;
            return false;
        }

        /// <summary>
        /// Method that handles a menu item being clicked.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event args of the 'Clicked' event.</param>
        private void MenuItemClicked(object sender, EventArgs e)
        {
            // Every item wired to this handler is created as a ManagerToolStripMenuItem, so the
            // as-cast is not expected to produce null.
            ManagerToolStripMenuItem menuItem = sender as ManagerToolStripMenuItem;
            // Only leaf items run the click action. The value it returns becomes the new check
            // state of the component, which the item follows, so the action decides the toggle.
            if ((menuItem.MenuComponent != null) && (menuItem.MenuComponent.Items.Count == 0))
            {
                // Invoke the callback for this menu component
                menuItem.MenuComponent.Checked = menuItem.MenuComponent.ClickAction(menuItem.Checked);
            }
        }

        /// <summary>
        /// Method to strip out the ampersands from a string.
        /// </summary>
        /// <param name="str">The string from which to strip out the ampersands.</param>
        /// <returns>The passed in string with the ampersands removed.</returns>
        private string StripOutAmpersands(string str)
        {
            StringBuilder builder = new StringBuilder();
            // Every '&' is removed, including a doubled "&&" that would display a literal
            // ampersand; "Save && Exit" becomes "Save  Exit".
            char[] characters = str.ToCharArray();
            foreach (char c in characters)
            {
                if (c != '&')
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }
   }
}
