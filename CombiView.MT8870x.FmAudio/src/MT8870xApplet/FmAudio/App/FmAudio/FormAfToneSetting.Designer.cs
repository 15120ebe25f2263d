namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    partial class FormAfToneSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lstLeftCh = new System.Windows.Forms.DataGridView();
            this.LeftCh_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LeftCh_OnOff = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.LeftCh_Frequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LeftCh_LevelDeviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLeftCh = new System.Windows.Forms.Label();
            this.lblRightCh = new System.Windows.Forms.Label();
            this.lstRightCh = new System.Windows.Forms.DataGridView();
            this.RightCh_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RightCh_OnOff = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.RightCh_Frequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RightCh_LevelDeviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.lstLeftCh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRightCh)).BeginInit();
            this.SuspendLayout();
            // 
            // lstLeftCh
            // 
            this.lstLeftCh.AllowUserToAddRows = false;
            this.lstLeftCh.AllowUserToDeleteRows = false;
            this.lstLeftCh.AllowUserToResizeColumns = false;
            this.lstLeftCh.AllowUserToResizeRows = false;
            this.lstLeftCh.BackgroundColor = System.Drawing.SystemColors.Control;
            this.lstLeftCh.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(187)))), ((int)(((byte)(59)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstLeftCh.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.lstLeftCh.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstLeftCh.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LeftCh_Number,
            this.LeftCh_OnOff,
            this.LeftCh_Frequency,
            this.LeftCh_LevelDeviation});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.lstLeftCh.DefaultCellStyle = dataGridViewCellStyle4;
            this.lstLeftCh.EnableHeadersVisualStyles = false;
            this.lstLeftCh.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lstLeftCh.Location = new System.Drawing.Point(20, 25);
            this.lstLeftCh.MultiSelect = false;
            this.lstLeftCh.Name = "lstLeftCh";
            this.lstLeftCh.RowHeadersVisible = false;
            this.lstLeftCh.RowTemplate.Height = 21;
            this.lstLeftCh.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.lstLeftCh.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.lstLeftCh.ShowCellErrors = false;
            this.lstLeftCh.ShowCellToolTips = false;
            this.lstLeftCh.ShowEditingIcon = false;
            this.lstLeftCh.ShowRowErrors = false;
            this.lstLeftCh.Size = new System.Drawing.Size(340, 186);
            this.lstLeftCh.TabIndex = 0;
            this.lstLeftCh.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstLeftCh_CellClick);
            this.lstLeftCh.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.lstLeftCh_CellParsing);
            this.lstLeftCh.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.lstLeftCh_CellValidating);
            this.lstLeftCh.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.lstLeftCh_EditingControlShowing);
            this.lstLeftCh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstLeftCh_KeyDown);
            this.lstLeftCh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstLeftCh_KeyPress);
            // 
            // LeftCh_Number
            // 
            dataGridViewCellStyle5.NullValue = null;
            this.LeftCh_Number.DefaultCellStyle = dataGridViewCellStyle5;
            this.LeftCh_Number.HeaderText = "No.";
            this.LeftCh_Number.Name = "LeftCh_Number";
            this.LeftCh_Number.ReadOnly = true;
            this.LeftCh_Number.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LeftCh_Number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LeftCh_Number.Width = 25;
            // 
            // LeftCh_OnOff
            // 
            this.LeftCh_OnOff.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.LeftCh_OnOff.DefaultCellStyle = dataGridViewCellStyle6;
            this.LeftCh_OnOff.HeaderText = "On/Off";
            this.LeftCh_OnOff.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.LeftCh_OnOff.MaxDropDownItems = 2;
            this.LeftCh_OnOff.Name = "LeftCh_OnOff";
            // 
            // LeftCh_Frequency
            // 
            dataGridViewCellStyle2.NullValue = null;
            this.LeftCh_Frequency.DefaultCellStyle = dataGridViewCellStyle2;
            this.LeftCh_Frequency.HeaderText = "Frequency(Hz)";
            this.LeftCh_Frequency.MaxInputLength = 15;
            this.LeftCh_Frequency.Name = "LeftCh_Frequency";
            this.LeftCh_Frequency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LeftCh_Frequency.Width = 130;
            // 
            // LeftCh_LevelDeviation
            // 
            dataGridViewCellStyle1.NullValue = null;
            this.LeftCh_LevelDeviation.DefaultCellStyle = dataGridViewCellStyle1;
            this.LeftCh_LevelDeviation.HeaderText = "Level(mVp)";
            this.LeftCh_LevelDeviation.Name = "LeftCh_LevelDeviation";
            this.LeftCh_LevelDeviation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LeftCh_LevelDeviation.Width = 130;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(204, 441);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 441);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblLeftCh
            // 
            this.lblLeftCh.AutoSize = true;
            this.lblLeftCh.Location = new System.Drawing.Point(10, 10);
            this.lblLeftCh.Name = "lblLeftCh";
            this.lblLeftCh.Size = new System.Drawing.Size(72, 12);
            this.lblLeftCh.TabIndex = 3;
            this.lblLeftCh.Text = "Left-Channel";
            // 
            // lblRightCh
            // 
            this.lblRightCh.AutoSize = true;
            this.lblRightCh.Location = new System.Drawing.Point(10, 225);
            this.lblRightCh.Name = "lblRightCh";
            this.lblRightCh.Size = new System.Drawing.Size(79, 12);
            this.lblRightCh.TabIndex = 5;
            this.lblRightCh.Text = "Right-Channel";
            // 
            // lstRightCh
            // 
            this.lstRightCh.AllowUserToAddRows = false;
            this.lstRightCh.AllowUserToDeleteRows = false;
            this.lstRightCh.AllowUserToResizeColumns = false;
            this.lstRightCh.AllowUserToResizeRows = false;
            this.lstRightCh.BackgroundColor = System.Drawing.SystemColors.Control;
            this.lstRightCh.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(187)))), ((int)(((byte)(59)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstRightCh.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.lstRightCh.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstRightCh.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RightCh_Number,
            this.RightCh_OnOff,
            this.RightCh_Frequency,
            this.RightCh_LevelDeviation});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.NullValue = null;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.lstRightCh.DefaultCellStyle = dataGridViewCellStyle8;
            this.lstRightCh.EnableHeadersVisualStyles = false;
            this.lstRightCh.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lstRightCh.Location = new System.Drawing.Point(20, 240);
            this.lstRightCh.MultiSelect = false;
            this.lstRightCh.Name = "lstRightCh";
            this.lstRightCh.RowHeadersVisible = false;
            this.lstRightCh.RowTemplate.Height = 21;
            this.lstRightCh.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.lstRightCh.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.lstRightCh.ShowCellErrors = false;
            this.lstRightCh.ShowCellToolTips = false;
            this.lstRightCh.ShowEditingIcon = false;
            this.lstRightCh.ShowRowErrors = false;
            this.lstRightCh.Size = new System.Drawing.Size(340, 186);
            this.lstRightCh.TabIndex = 4;
            this.lstRightCh.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lstRightCh_CellClick);
            this.lstRightCh.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.lstRightCh_CellParsing);
            this.lstRightCh.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.lstRightCh_CellValidating);
            this.lstRightCh.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.lstRightCh_EditingControlShowing);
            this.lstRightCh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstRightCh_KeyDown);
            this.lstRightCh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstRightCh_KeyPress);
            // 
            // RightCh_Number
            // 
            dataGridViewCellStyle9.NullValue = null;
            this.RightCh_Number.DefaultCellStyle = dataGridViewCellStyle9;
            this.RightCh_Number.HeaderText = "No.";
            this.RightCh_Number.Name = "RightCh_Number";
            this.RightCh_Number.ReadOnly = true;
            this.RightCh_Number.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RightCh_Number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RightCh_Number.Width = 25;
            // 
            // RightCh_OnOff
            // 
            this.RightCh_OnOff.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.RightCh_OnOff.DefaultCellStyle = dataGridViewCellStyle10;
            this.RightCh_OnOff.HeaderText = "On/Off";
            this.RightCh_OnOff.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.RightCh_OnOff.MaxDropDownItems = 2;
            this.RightCh_OnOff.Name = "RightCh_OnOff";
            // 
            // RightCh_Frequency
            // 
            dataGridViewCellStyle11.NullValue = null;
            this.RightCh_Frequency.DefaultCellStyle = dataGridViewCellStyle11;
            this.RightCh_Frequency.HeaderText = "Frequency(Hz)";
            this.RightCh_Frequency.MaxInputLength = 15;
            this.RightCh_Frequency.Name = "RightCh_Frequency";
            this.RightCh_Frequency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RightCh_Frequency.Width = 130;
            // 
            // RightCh_LevelDeviation
            // 
            dataGridViewCellStyle12.NullValue = null;
            this.RightCh_LevelDeviation.DefaultCellStyle = dataGridViewCellStyle12;
            this.RightCh_LevelDeviation.HeaderText = "Level(mVp)";
            this.RightCh_LevelDeviation.Name = "RightCh_LevelDeviation";
            this.RightCh_LevelDeviation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RightCh_LevelDeviation.Width = 130;
            // 
            // FormAfToneSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(215)))), ((int)(((byte)(138)))));
            this.ClientSize = new System.Drawing.Size(379, 476);
            this.Controls.Add(this.lblRightCh);
            this.Controls.Add(this.lstRightCh);
            this.Controls.Add(this.lblLeftCh);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstLeftCh);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAfToneSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RX-Audio(Analog) : AF Tone Setting";
            ((System.ComponentModel.ISupportInitialize)(this.lstLeftCh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRightCh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView lstLeftCh;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblLeftCh;
        private System.Windows.Forms.Label lblRightCh;
        private System.Windows.Forms.DataGridView lstRightCh;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeftCh_Number;
        private System.Windows.Forms.DataGridViewComboBoxColumn LeftCh_OnOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeftCh_Frequency;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeftCh_LevelDeviation;
        private System.Windows.Forms.DataGridViewTextBoxColumn RightCh_Number;
        private System.Windows.Forms.DataGridViewComboBoxColumn RightCh_OnOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn RightCh_Frequency;
        private System.Windows.Forms.DataGridViewTextBoxColumn RightCh_LevelDeviation;

    }
}
