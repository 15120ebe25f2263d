namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    partial class HelpPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.helpPanelLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // helpPanelLabel
            // 
            this.helpPanelLabel.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpPanelLabel.Location = new System.Drawing.Point(41, 67);
            this.helpPanelLabel.Name = "helpPanelLabel";
            this.helpPanelLabel.Size = new System.Drawing.Size(227, 181);
            this.helpPanelLabel.TabIndex = 0;
            this.helpPanelLabel.Text = "Text";
            this.helpPanelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HelpPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.helpPanelLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HelpPanel";
            this.Size = new System.Drawing.Size(271, 314);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label helpPanelLabel;
    }
}
