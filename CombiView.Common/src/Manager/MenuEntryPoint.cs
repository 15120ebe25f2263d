namespace Rendalor.SELNOVAN.CombiView.Manager
{
    /// <summary>
    /// Class that defines where in the menu structure of the application the item should
    /// be located. If the <paramref name="menuParent"/> is empty or null then the
    /// menu will be displayed in the top level menu. Otherwise the item will be hooked
    /// into the identified menu item.
    /// </summary>
    public class MenuEntryPoint : MenuComponent
    {
        #region Member Variablels

        /// <summary>
        /// Null or empty places the item in the top level menu; any other value names the menu item
        /// it hooks into.
        /// </summary>
        private string menuParent;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MenuEntryPoint class.
        /// </summary>
        /// <param name="menuParent">The name of the menu that this menu item will be displayed under.</param>
        /// <param name="menuItemName">The name of this menu item.</param>
        protected MenuEntryPoint(string menuParent, string menuItemName)
            : this(menuParent, menuItemName, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MenuEntryPoint class.
        /// </summary>
        /// <param name="menuParent">The name of the menu that the menu item will be displayed under.</param>
        /// <param name="menuItemName">The name of this menu item.</param>
        /// <param name="menuItemChecked">If true then the menu item will be displayed with the Check property set to True.</param>
        protected MenuEntryPoint(string menuParent, string menuItemName, bool menuItemChecked)
            : base(menuItemName, menuItemChecked)
        {
            // Stored unchanged; the name given to the base class and the checked flag are kept by
            // MenuComponent.
            this.menuParent = menuParent;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the parent.
        /// </summary>
        public string Parent
        {
            get
            {
                return this.menuParent;
            }
        }
        #endregion
    }
}
