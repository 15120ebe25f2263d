using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// A node of an applet's tree that the Manager shows below an instrument: it gives the help
    /// panel, validates the instrument and, when it can be launched, the viewer.
    /// </summary>
    public abstract class AppletNode : BaseAppletNode, IAppletInfo, IHelper, IValidate
    {
        protected AppletNode(string name, Guid identity, AppletInformation parentAppletInfo)
            : this(name, identity, string.Empty, parentAppletInfo, false)
        {
        }

        protected AppletNode(string name, Guid identity, string description, AppletInformation parentAppletInfo, bool canBeLaunched)
            : base(name, identity, description)
        {
            AppletNodeBaseInfo = new AppletNodeInformation(name, description, parentAppletInfo);
            CanBeLaunched = canBeLaunched;
        }

        /// <summary>
        /// Gets the information about the node and its applet, as the viewer's Help > About shows it.
        /// </summary>
        public BaseAppletNodeInformation AppletNodeBaseInfo { get; protected set; }

        public bool CanBeLaunched { get; protected set; }

        public virtual string ValidationMessage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns null: a node that opens no viewer launches nothing.
        /// </summary>
        public virtual IViewer GetViewer(Identity instrument)
        {
            return null;
        }

        /// <summary>
        /// Returns null: the Manager then clears its help panel.
        /// </summary>
        public virtual UserControl GetHelper(Identity instrument)
        {
            return null;
        }

        public virtual bool Validate(Identity instrument)
        {
            return true;
        }
    }
}
