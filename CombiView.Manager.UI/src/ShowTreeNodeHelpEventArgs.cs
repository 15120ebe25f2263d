namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    using System;
    using Rendalor.SELNOVAN.CombiView.Manager.Tree;

    /// <summary>
    /// The tree node whose help and information is to be shown.
    /// </summary>
    public class ShowTreeNodeHelpEventArgs : EventArgs
    {
        public ShowTreeNodeHelpEventArgs(Node node)
        {
            this.Node = node;
        }

        public Node Node { get; private set; }
    }
}
