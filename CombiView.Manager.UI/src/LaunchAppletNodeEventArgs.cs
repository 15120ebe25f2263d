namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    using System;
    using Rendalor.SELNOVAN.CombiView.Manager.Tree;

    /// <summary>
    /// The tree node the user asked to launch.
    /// </summary>
    public class LaunchAppletNodeEventArgs : EventArgs
    {
        public LaunchAppletNodeEventArgs(Node node)
        {
            this.Node = node;
        }

        public Node Node { get; private set; }
    }
}
