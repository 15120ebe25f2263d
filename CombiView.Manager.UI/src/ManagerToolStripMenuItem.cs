using System.ComponentModel;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// Class that represents a menu item on the Reports Manager main menu.
    /// </summary>
    public class ManagerToolStripMenuItem : ToolStripMenuItem
    {
        private MenuComponent menuComponent;

        /// <summary>
        /// Constructor that creates a menu item wrapping the passed in 'MenuComponent'.
        /// </summary>
        /// <param name="menuComponent">The 'MenuComponent' to wrap.</param>
        public ManagerToolStripMenuItem(MenuComponent menuComponent)
            : base(menuComponent.Name)
        {
            this.menuComponent = menuComponent;
            this.Checked = menuComponent.Checked;
            this.Enabled = menuComponent.IsEnabled;
            this.ToolTipText = menuComponent.ToolTipText;
            // The subscription is never removed, so the component keeps this item alive for as
            // long as the component lives.
            this.menuComponent.PropertyChanged += this.MenuComponentPropertyChangedHandler;
        }

        /// <summary>
        /// Gets the 'MenuComponent' that this menu item refers to.
        /// </summary>
        public MenuComponent MenuComponent
        {
            get
            {
                return this.menuComponent;
            }
        }

        /// <summary>
        /// The event handler for property changes on the wrapped menu component.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event args of the 'PropertyChanged' event.</param>
        private void MenuComponentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // IsEnabled, ToolTipText and Checked are kept in step; Name is copied once.
            if (e.PropertyName == "IsEnabled")
            {
               // Enabled is set on whatever thread raised PropertyChanged; the component must
               // raise it on the UI thread.
               this.Enabled = this.menuComponent.IsEnabled;
            }
            else if (e.PropertyName == "ToolTipText")
            {
                this.ToolTipText = this.menuComponent.ToolTipText;
            }
            else if (e.PropertyName == "Checked")
            {
                this.Checked = this.menuComponent.Checked;
            }
        }
    }
}
