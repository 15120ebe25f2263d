using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// A placeholder tree entry such as "No Supported Applets Found": it cannot be launched and
    /// its help is one of the Manager's own help panels.
    /// </summary>
    public class DummyApplet : AppletNode
    {
        private InternalHelpContext helpContext;

        public DummyApplet(string name, string description, InternalHelpContext helpContext)
            : base(name, Guid.NewGuid(), description, null, false)
        {
            this.helpContext = helpContext;
        }

        public override UserControl GetHelper(Identity instrument)
        {
            return new HelpPanel(this.helpContext);
        }
    }
}
