using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// A node of an applet's tree: its name, identity and description, and the nodes below it.
    /// </summary>
    public abstract class BaseAppletNode
    {
        private readonly List<BaseAppletNode> applets = new List<BaseAppletNode>();

        protected BaseAppletNode(string name, Guid identity, string description)
        {
            Name = name;
            Identity = identity;
            Description = description;
        }

        public string Name { get; private set; }

        public Guid Identity { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// Gets the nodes below this one, in the order they were added.
        /// </summary>
        public ReadOnlyCollection<BaseAppletNode> Applets
        {
            get { return applets.AsReadOnly(); }
        }

        /// <summary>
        /// Adds a node below this one.
        /// </summary>
        protected void AddAppletPart(AppletNode appletPart)
        {
            applets.Add(appletPart);
        }
    }
}
