using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rendalor.SELNOVAN.Instrument;
namespace Rendalor.SELNOVAN.CombiView.MT8870xManager.UI
{
    partial class InstrumentInfoPanel
    {
        public string resource = "";
        private Identity instrument;
        private bool toolTipShowing;
        private string moduleCombination;

        private IContainer components = null;
        private Panel ManagerHelpHostPanel;
        private PictureBox pictureBox;
        private Label companyLabel;
        private Button launchMT8870xUtilityToolButton;
        private GroupBox instrumentGroupBox;
        private Label versionLabel;
        private Label serialLabel;
        private Label modelLabel;
        private Label versionTextLabel;
        private Label serialLabelText;
        private Label modelTextLabel;
        private Label companyTextLabel;
        private Label informationLabel;
        private Label moduleNumberLabel;
        private Label moduleNumberTextLabel;
        private ToolTip disabledToolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ManagerHelpHostPanel = new System.Windows.Forms.Panel();
            this.instrumentGroupBox = new System.Windows.Forms.GroupBox();
            this.moduleNumberLabel = new System.Windows.Forms.Label();
            this.moduleNumberTextLabel = new System.Windows.Forms.Label();
            this.versionTextLabel = new System.Windows.Forms.Label();
            this.serialLabelText = new System.Windows.Forms.Label();
            this.modelTextLabel = new System.Windows.Forms.Label();
            this.companyTextLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.serialLabel = new System.Windows.Forms.Label();
            this.modelLabel = new System.Windows.Forms.Label();
            this.companyLabel = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.launchMT8870xUtilityToolButton = new System.Windows.Forms.Button();
            this.informationLabel = new System.Windows.Forms.Label();
            this.disabledToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ManagerHelpHostPanel.SuspendLayout();
            this.instrumentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ManagerHelpHostPanel
            // 
            this.ManagerHelpHostPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ManagerHelpHostPanel.Controls.Add(this.instrumentGroupBox);
            this.ManagerHelpHostPanel.Controls.Add(this.informationLabel);
            this.ManagerHelpHostPanel.Location = new System.Drawing.Point(4, 5);
            this.ManagerHelpHostPanel.Name = "ManagerHelpHostPanel";
            this.ManagerHelpHostPanel.Size = new System.Drawing.Size(434, 191);
            this.ManagerHelpHostPanel.TabIndex = 0;
            // 
            // instrumentGroupBox
            // 
            this.instrumentGroupBox.Controls.Add(this.moduleNumberLabel);
            this.instrumentGroupBox.Controls.Add(this.moduleNumberTextLabel);
            this.instrumentGroupBox.Controls.Add(this.versionTextLabel);
            this.instrumentGroupBox.Controls.Add(this.serialLabelText);
            this.instrumentGroupBox.Controls.Add(this.modelTextLabel);
            this.instrumentGroupBox.Controls.Add(this.companyTextLabel);
            this.instrumentGroupBox.Controls.Add(this.versionLabel);
            this.instrumentGroupBox.Controls.Add(this.serialLabel);
            this.instrumentGroupBox.Controls.Add(this.modelLabel);
            this.instrumentGroupBox.Controls.Add(this.companyLabel);
            this.instrumentGroupBox.Controls.Add(this.pictureBox);
            this.instrumentGroupBox.Controls.Add(this.launchMT8870xUtilityToolButton);
            this.instrumentGroupBox.Location = new System.Drawing.Point(10, 3);
            this.instrumentGroupBox.Name = "instrumentGroupBox";
            this.instrumentGroupBox.Size = new System.Drawing.Size(413, 178);
            this.instrumentGroupBox.TabIndex = 9;
            this.instrumentGroupBox.TabStop = false;
            this.instrumentGroupBox.Text = "Instrument";
            // 
            // moduleNumberLabel
            // 
            this.moduleNumberLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moduleNumberLabel.Location = new System.Drawing.Point(322, 100);
            this.moduleNumberLabel.Name = "moduleNumberLabel";
            this.moduleNumberLabel.Size = new System.Drawing.Size(36, 18);
            this.moduleNumberLabel.TabIndex = 16;
            this.moduleNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // moduleNumberTextLabel
            // 
            this.moduleNumberTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moduleNumberTextLabel.Location = new System.Drawing.Point(240, 100);
            this.moduleNumberTextLabel.Name = "moduleNumberTextLabel";
            this.moduleNumberTextLabel.Size = new System.Drawing.Size(76, 18);
            this.moduleNumberTextLabel.TabIndex = 15;
            this.moduleNumberTextLabel.Text = "Module#:";
            this.moduleNumberTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // versionTextLabel
            // 
            this.versionTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionTextLabel.Location = new System.Drawing.Point(240, 74);
            this.versionTextLabel.Name = "versionTextLabel";
            this.versionTextLabel.Size = new System.Drawing.Size(76, 18);
            this.versionTextLabel.TabIndex = 14;
            this.versionTextLabel.Text = "Version:";
            this.versionTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // serialLabelText
            // 
            this.serialLabelText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialLabelText.Location = new System.Drawing.Point(240, 56);
            this.serialLabelText.Name = "serialLabelText";
            this.serialLabelText.Size = new System.Drawing.Size(76, 18);
            this.serialLabelText.TabIndex = 13;
            this.serialLabelText.Text = "Serial:";
            this.serialLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // modelTextLabel
            // 
            this.modelTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelTextLabel.Location = new System.Drawing.Point(240, 38);
            this.modelTextLabel.Name = "modelTextLabel";
            this.modelTextLabel.Size = new System.Drawing.Size(76, 18);
            this.modelTextLabel.TabIndex = 12;
            this.modelTextLabel.Text = "Model:";
            this.modelTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // companyTextLabel
            // 
            this.companyTextLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.companyTextLabel.Location = new System.Drawing.Point(240, 20);
            this.companyTextLabel.Name = "companyTextLabel";
            this.companyTextLabel.Size = new System.Drawing.Size(76, 18);
            this.companyTextLabel.TabIndex = 11;
            this.companyTextLabel.Text = "Company:";
            this.companyTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // versionLabel
            // 
            this.versionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.Location = new System.Drawing.Point(322, 74);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(76, 18);
            this.versionLabel.TabIndex = 10;
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serialLabel
            // 
            this.serialLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialLabel.Location = new System.Drawing.Point(322, 56);
            this.serialLabel.Name = "serialLabel";
            this.serialLabel.Size = new System.Drawing.Size(76, 18);
            this.serialLabel.TabIndex = 9;
            this.serialLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // modelLabel
            // 
            this.modelLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelLabel.Location = new System.Drawing.Point(322, 38);
            this.modelLabel.Name = "modelLabel";
            this.modelLabel.Size = new System.Drawing.Size(76, 18);
            this.modelLabel.TabIndex = 8;
            this.modelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // companyLabel
            // 
            this.companyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.companyLabel.Location = new System.Drawing.Point(322, 20);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new System.Drawing.Size(76, 18);
            this.companyLabel.TabIndex = 5;
            this.companyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(20, 29);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(214, 113);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 6;
            this.pictureBox.TabStop = false;
            // 
            // launchMT8870xUtilityToolButton
            // 
            this.launchMT8870xUtilityToolButton.Location = new System.Drawing.Point(263, 128);
            this.launchMT8870xUtilityToolButton.Name = "launchMT8870xUtilityToolButton";
            this.launchMT8870xUtilityToolButton.Size = new System.Drawing.Size(135, 44);
            this.launchMT8870xUtilityToolButton.TabIndex = 7;
            this.launchMT8870xUtilityToolButton.Text = "Launch Utility Tool";
            this.launchMT8870xUtilityToolButton.UseVisualStyleBackColor = true;
            this.launchMT8870xUtilityToolButton.Click += new System.EventHandler(this.LaunchMT8870xUtilityToolButton_Click);
            // 
            // informationLabel
            // 
            this.informationLabel.Location = new System.Drawing.Point(10, 204);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(412, 197);
            this.informationLabel.TabIndex = 11;
            // 
            // InstrumentInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.ManagerHelpHostPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "InstrumentInfoPanel";
            this.Size = new System.Drawing.Size(440, 200);
            this.ManagerHelpHostPanel.ResumeLayout(false);
            this.instrumentGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
