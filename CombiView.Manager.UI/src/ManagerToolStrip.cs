namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Rendalor.SELNOVAN.CombiView.Manager.Common;

    /// <summary>
    /// Toolstrip for the Manager GUI.
    /// </summary>
    public class ManagerToolStrip : ToolStrip, IManagerToolStrip
    {
        private SynchronizationContext userInterfaceContext;
        private ToolStripButton refreshToolStripButton;
        private ToolStripSeparator toolStripSeparator;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerToolStrip"/> class.
        /// </summary>
        public ManagerToolStrip()
        {
            this.InitializeComponents();
        }

        /// <summary>
        /// Event raised when the 'Refresh' button is pressed.
        /// </summary>
        public event EventHandler RefreshButtonPressed;

        /// <summary>
        /// Sets the enabled state of the toolstrip.
        /// </summary>
        /// <param name="state">True to enable the toolstrip, false otherwise.</param>
        public void SetEnabledStatus(bool state)
        {
            // Send is synchronous: the calling thread waits until the UI thread has applied the
            // new state, so the toolstrip is enabled or disabled when this returns.
            this.userInterfaceContext.Send(
                (objState) =>
                {
                    this.Enabled = state;
                },
                null);
        }

        /// <summary>
        /// Initializes components for the Toolstrip.
        /// </summary>
        private void InitializeComponents()
        {
            // The UI context is captured here, so the toolstrip must be constructed on the UI
            // thread. On a thread with no context this is null, and every later Send would throw a
            // NullReferenceException.
            this.userInterfaceContext = SynchronizationContext.Current;
            this.refreshToolStripButton = new ToolStripButton();
            this.toolStripSeparator = new ToolStripSeparator();
            // Without docking, the host places the toolstrip by its Location.
            this.Dock = DockStyle.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Items.AddRange(new ToolStripItem[]
            {
                this.refreshToolStripButton,
                this.toolStripSeparator
            });
            this.Location = new System.Drawing.Point(3, 25);
            this.Name = "runToolStrip";
            this.Size = new System.Drawing.Size(268, 34);
            this.TabIndex = 4;
            this.Text = "toolStrip1";
            this.refreshToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.refreshToolStripButton.Image = Rendalor.SELNOVAN.CombiView.Manager.UI.Properties.Resources._112_RefreshArrow_Green_24x24_72;
            // Magenta pixels in the refresh image are drawn as transparent.
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.ToolTipText = "Refresh the Instrument and Applet list";
            this.refreshToolStripButton.Click += this.RefreshToolStripButton_Click;
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
        }

        /// <summary>
        /// Called when a button is pressed.
        /// </summary>
        /// <param name="eventHandler">The event to be fired.</param>
        private void OnButtonPressed(EventHandler eventHandler)
        {
            // With no subscribers the press is ignored.
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

        private void RefreshToolStripButton_Click(object sender, EventArgs e)
        {
            this.OnRefreshButtonPressed();
        }

        /// <summary>
        /// Called when the 'Refresh' button is pressed.
        /// </summary>
        private void OnRefreshButtonPressed()
        {
            // Passing the field's current value means later subscribe or unsubscribe calls cannot
            // change the handler between the null check and the call.
            this.OnButtonPressed(this.RefreshButtonPressed);
        }

        /// <summary>
        /// Sets the state for the button.
        /// </summary>
        /// <param name="toolStripButton">The button to set the state for.</param>
        /// <param name="state">True to enabled the button, false otherwise.</param>
        private void SetButtonState(ToolStripButton toolStripButton, bool state)
        {
            this.userInterfaceContext.Send(
                (objState) =>
                {
                    toolStripButton.Enabled = state;
                },
                null);
        }
    }
}
