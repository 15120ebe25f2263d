namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The Manager's main window: the instrument and applet tree on the left, the instrument
    /// information and the help of the selected node on the right.
    /// </summary>
    public class ManagerForm : Form
    {
        private SynchronizationContext userInterfaceContext;
        private ToolStripContainer toolStripContainer;
        private SplitContainer treeSplitContainer;
        private SplitContainer panelSplitContainer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerForm"/> class.
        /// </summary>
        /// <param name="treeView">The instrument and applet tree.</param>
        /// <param name="toolStrip">The tool strip.</param>
        /// <param name="menuStrip">The menu strip.</param>
        public ManagerForm(InstrumentAndAppletTreeView treeView, ManagerToolStrip toolStrip, ManagerMenuStrip menuStrip)
        {
            // Captured here and not in a field initializer: only the base constructor installs the
            // UI thread's context. The plug-in worker threads call the methods below, and Send
            // runs their work on the UI thread.
            this.userInterfaceContext = SynchronizationContext.Current;
            this.InitializeComponents(treeView, toolStrip, menuStrip);
        }

        /// <summary>
        /// Shows <paramref name="control"/> as the help panel; null clears it.
        /// </summary>
        public void SetHelpPanelControl(UserControl control)
        {
            this.userInterfaceContext.Send((objState) => SetPanelControl(this.panelSplitContainer.Panel2, control), null);
        }

        /// <summary>
        /// Shows <paramref name="control"/> as the instrument information panel; null clears it.
        /// </summary>
        public void SetInstrumentInfoPanelControl(UserControl control)
        {
            this.userInterfaceContext.Send((objState) => SetPanelControl(this.panelSplitContainer.Panel1, control), null);
        }

        /// <summary>
        /// Sets the cursor of the form.
        /// </summary>
        public void SetCursor(Cursor cursor)
        {
            this.userInterfaceContext.Send((objState) => { this.Cursor = cursor; }, null);
        }

        /// <summary>
        /// Shows the form.
        /// </summary>
        public void ShowOnUIThread()
        {
            this.userInterfaceContext.Send((objState) => this.Show(), null);
        }

        private static void SetPanelControl(System.Windows.Forms.Control panel, UserControl control)
        {
            // The panels belong to the plug-ins, which keep them for the next selection, so they
            // are removed and not disposed.
            panel.Controls.Clear();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                panel.Controls.Add(control);
            }
        }

        private void InitializeComponents(InstrumentAndAppletTreeView treeView, ManagerToolStrip toolStrip, ManagerMenuStrip menuStrip)
        {
            this.toolStripContainer = new ToolStripContainer();
            this.treeSplitContainer = new SplitContainer();
            this.panelSplitContainer = new SplitContainer();

            this.panelSplitContainer.Dock = DockStyle.Fill;
            this.panelSplitContainer.Orientation = Orientation.Horizontal;
            this.panelSplitContainer.Name = "panelSplitContainer";

            this.treeSplitContainer.Dock = DockStyle.Fill;
            this.treeSplitContainer.Name = "treeSplitContainer";
            this.treeSplitContainer.Panel1.Controls.Add(treeView);
            this.treeSplitContainer.Panel2.Controls.Add(this.panelSplitContainer);

            this.toolStripContainer.Dock = DockStyle.Fill;
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.ContentPanel.Controls.Add(this.treeSplitContainer);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);

            this.ClientSize = new System.Drawing.Size(785, 530);
            this.Controls.Add(this.toolStripContainer);
            this.Controls.Add(menuStrip);
            this.MainMenuStrip = menuStrip;
            this.Name = "ManagerForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CombiView Manager";

            this.treeSplitContainer.SplitterDistance = 300;
            this.panelSplitContainer.SplitterDistance = 200;
        }
    }
}
