using System;
using Rendalor.SELNOVAN.CombiView.Manager;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    public class ConnectionMenu : MenuEntryPoint
    {
        public ConnectionMenu()
            : base("Tools", "&Connection...")
        { }

        public event EventHandler ShowConnectionDialog;

        /// <summary>
        /// Asks for the connection dialog; the item has no check mark.
        /// </summary>
        public override bool ClickAction(bool wasChecked)
        {
            var handler = ShowConnectionDialog;
            if (handler != null) handler(this, EventArgs.Empty);
            return wasChecked;
        }
    }
}
