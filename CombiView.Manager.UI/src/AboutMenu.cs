using System;
using Rendalor.SELNOVAN.CombiView.Manager;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    public class AboutMenu : MenuEntryPoint
    {
        public AboutMenu()
            : base("Help", "&About CombiView...")
        { }

        public event EventHandler ShowAboutDialog;

        /// <summary>
        /// Asks for the about dialog; the item has no check mark.
        /// </summary>
        public override bool ClickAction(bool wasChecked)
        {
            var handler = ShowAboutDialog;
            if (handler != null) handler(this, EventArgs.Empty);
            return wasChecked;
        }
    }
}
