using System;
using System.Threading;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    public class ManagerMenuStrip : MenuStrip
    {
        /// <summary>
        /// These are the root names that plug-ins are expected to pass as a parent; lookup ignores
        /// ampersands but is case-sensitive.
        /// </summary>
        private const string ToolsMenuName = "Tools";
        private const string HelpMenuName = "Help";

        /// <summary>
        /// Captured in the constructor, so the strip must be created on the UI thread. Otherwise
        /// this is null and every Send call throws NullReferenceException.
        /// </summary>
        private SynchronizationContext userInterfaceContext;

        /// <summary>
        /// This is the menu holding all of the registered menu items.
        /// </summary>
        private ManagerMenu managerMenu;

        /// <summary>
        /// Default contructor for the Menu Manager
        /// </summary>
        public ManagerMenuStrip()
        {
            this.InitializeComponents();
            this.managerMenu = new ManagerMenu();
        }

        /// <summary>
        /// Gets the name of the Tools root menu.
        /// </summary>
        public string ToolsMenu
        {
            get
            {
                return ManagerMenuStrip.ToolsMenuName;
            }
        }

        /// <summary>
        /// Gets the name of the Help root menu.
        /// </summary>
        public string HelpMenu
        {
            get
            {
                return ManagerMenuStrip.HelpMenuName;
            }
        }

        /// <summary>
        /// Enables/Disables the menu items on the Menu Strip for the Main Window
        /// </summary>
        /// <param name="state">A flag indicating whether the menu items should be enabled.</param>
        public void SetEnabledStatus(bool state)
        {
            // Send blocks the calling thread until the UI thread runs the delegate. Calling from
            // the UI thread runs it inline, and exceptions are rethrown to the caller.
            this.userInterfaceContext.Send((objState) =>{ this.Enabled = state;}, null);
        }

        /// <summary>
        /// This is a method that adds a new root menu.
        /// </summary>
        /// <param name="name">Name of the menu to be added</param>
        public void AddRootMenu(string name)
        {
            // Both the root collection and the strip's Items are changed inside one UI-thread
            // call, so the two stay in step.
            this.userInterfaceContext.Send((objState) =>
            {
                this.managerMenu.AddRootMenu(name);
                // Existing roots are rescanned on each add so only new ones reach the strip. The
                // same item is never added twice, although a duplicate-named root still would be.
                foreach (ToolStripMenuItem item in this.managerMenu.MenuItems)
                {
                    if (!(this.Items.Contains(item)))
                    {
                        this.Items.Add(item);
                    }
                }
            }, null);
        }

        /// <summary>
        /// Method that adds a new child menu entry.
        /// </summary>
        /// <param name="childMenu">The menu entry to be added.</param>
        public void AddChildMenu(MenuEntryPoint childMenu)
        {
            this.AddChildMenu(childMenu, false);
        }

        /// <summary>
        /// Method that adds a new child menu entry.
        /// </summary>
        /// <param name="childMenu">The menu entry to be added.</param>
        /// <param name="addToTopOfParent">A flag indicating whether the child menu should be added to the top of the parent menu controls.</param>
        public void AddChildMenu(MenuEntryPoint childMenu, bool addToTopOfParent)
        {
            this.userInterfaceContext.Send((objState) =>
            {
                // Do the actual work of adding the child menu entry to the Reports Manager Menu
                this.managerMenu.AddChildMenu(childMenu, addToTopOfParent);
            }, null);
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
            this.userInterfaceContext.Send((objState) =>
            {
                // Do the actual work of adding the menu separator to the Reports Manager Menu
                this.managerMenu.AddMenuSeparator(rootMenuName, addToTopOfParent);
            }, null);
        }

        /// <summary>
        /// Method to initialize the display components of the control.
        /// </summary>
        private void InitializeComponents()
        {
            // Retrieve the context of the user interface thread
            this.userInterfaceContext = SynchronizationContext.Current;

            // Fixed designer-style layout values; the host form may dock or resize the strip
            // afterwards.
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "menuStrip";
            this.Size = new System.Drawing.Size(785, 24);
            this.TabIndex = 5;
            this.Text = "menuStrip";
        }
    }
}
