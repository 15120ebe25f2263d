namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Rendalor.SELNOVAN.CombiView.Manager.Tree;

    /// <summary>
    /// The tree of instruments, their modules and their applets.
    /// </summary>
    public class InstrumentAndAppletTreeView : TreeView
    {
        private SynchronizationContext userInterfaceContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentAndAppletTreeView"/> class.
        /// </summary>
        public InstrumentAndAppletTreeView()
        {
            // Captured after the base constructor installed the UI thread's context; the tree is
            // rebuilt from the plug-in worker threads.
            this.userInterfaceContext = SynchronizationContext.Current;
            this.HideSelection = false;
        }

        /// <summary>
        /// Raised when a node is double-clicked.
        /// </summary>
        public event EventHandler<LaunchAppletNodeEventArgs> LaunchAppletNode;

        /// <summary>
        /// Raised when a node is selected.
        /// </summary>
        public event EventHandler<ShowTreeNodeHelpEventArgs> ShowTreeNodeHelp;

        /// <summary>
        /// Replaces the shown nodes with those of <paramref name="tree"/>.
        /// </summary>
        public void CreateTree(ICombiViewTree tree)
        {
            this.userInterfaceContext.Send(
                (objState) =>
                {
                    this.BeginUpdate();
                    this.Nodes.Clear();
                    this.Nodes.AddRange(tree.Nodes.ToArray<TreeNode>());
                    this.ExpandAll();
                    this.EndUpdate();
                },
                null);
        }

        /// <summary>
        /// Enables or disables the tree.
        /// </summary>
        public void SetEnabledStatus(bool state)
        {
            this.userInterfaceContext.Send((objState) => { this.Enabled = state; }, null);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            Node node = e.Node as Node;
            EventHandler<LaunchAppletNodeEventArgs> handler = this.LaunchAppletNode;
            if (node != null && handler != null)
            {
                handler(this, new LaunchAppletNodeEventArgs(node));
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            Node node = e.Node as Node;
            EventHandler<ShowTreeNodeHelpEventArgs> handler = this.ShowTreeNodeHelp;
            if (node != null && handler != null)
            {
                handler(this, new ShowTreeNodeHelpEventArgs(node));
            }
        }
    }
}
