namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    partial class frmBroadcast
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBroadcast));
            this.btnSet = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.checkBox_port12 = new System.Windows.Forms.CheckBox();
            this.checkBox_port6 = new System.Windows.Forms.CheckBox();
            this.checkBox_port11 = new System.Windows.Forms.CheckBox();
            this.checkBox_port1 = new System.Windows.Forms.CheckBox();
            this.checkBox_port10 = new System.Windows.Forms.CheckBox();
            this.checkBox_port3 = new System.Windows.Forms.CheckBox();
            this.checkBox_port9 = new System.Windows.Forms.CheckBox();
            this.checkBox_port2 = new System.Windows.Forms.CheckBox();
            this.checkBox_port8 = new System.Windows.Forms.CheckBox();
            this.checkBox_port4 = new System.Windows.Forms.CheckBox();
            this.checkBox_port7 = new System.Windows.Forms.CheckBox();
            this.checkBox_port5 = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(96, 174);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(66, 23);
            this.btnSet.TabIndex = 33;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.checkBox_port12);
            this.groupBox1.Controls.Add(this.checkBox_port6);
            this.groupBox1.Controls.Add(this.checkBox_port11);
            this.groupBox1.Controls.Add(this.checkBox_port1);
            this.groupBox1.Controls.Add(this.checkBox_port10);
            this.groupBox1.Controls.Add(this.checkBox_port3);
            this.groupBox1.Controls.Add(this.checkBox_port9);
            this.groupBox1.Controls.Add(this.checkBox_port2);
            this.groupBox1.Controls.Add(this.checkBox_port8);
            this.groupBox1.Controls.Add(this.checkBox_port4);
            this.groupBox1.Controls.Add(this.checkBox_port7);
            this.groupBox1.Controls.Add(this.checkBox_port5);
            this.groupBox1.Location = new System.Drawing.Point(10, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(152, 163);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(41, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 12);
            this.label14.TabIndex = 53;
            this.label14.Text = "Output Port";
            // 
            // checkBox_port12
            // 
            this.checkBox_port12.AutoSize = true;
            this.checkBox_port12.Location = new System.Drawing.Point(86, 40);
            this.checkBox_port12.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port12.Name = "checkBox_port12";
            this.checkBox_port12.Size = new System.Drawing.Size(61, 16);
            this.checkBox_port12.TabIndex = 52;
            this.checkBox_port12.Text = "Port 12";
            this.checkBox_port12.UseVisualStyleBackColor = true;
            this.checkBox_port12.CheckedChanged += new System.EventHandler(this.port12_CheckedChanged);
            // 
            // checkBox_port6
            // 
            this.checkBox_port6.AutoSize = true;
            this.checkBox_port6.Location = new System.Drawing.Point(86, 100);
            this.checkBox_port6.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port6.Name = "checkBox_port6";
            this.checkBox_port6.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port6.TabIndex = 46;
            this.checkBox_port6.Text = "Port 6";
            this.checkBox_port6.UseVisualStyleBackColor = true;
            this.checkBox_port6.CheckedChanged += new System.EventHandler(this.port6_CheckedChanged);
            // 
            // checkBox_port11
            // 
            this.checkBox_port11.AutoSize = true;
            this.checkBox_port11.Location = new System.Drawing.Point(5, 40);
            this.checkBox_port11.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port11.Name = "checkBox_port11";
            this.checkBox_port11.Size = new System.Drawing.Size(61, 16);
            this.checkBox_port11.TabIndex = 51;
            this.checkBox_port11.Text = "Port 11";
            this.checkBox_port11.UseVisualStyleBackColor = true;
            this.checkBox_port11.CheckedChanged += new System.EventHandler(this.port11_CheckedChanged);
            // 
            // checkBox_port1
            // 
            this.checkBox_port1.AutoSize = true;
            this.checkBox_port1.Location = new System.Drawing.Point(5, 140);
            this.checkBox_port1.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port1.Name = "checkBox_port1";
            this.checkBox_port1.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port1.TabIndex = 41;
            this.checkBox_port1.Text = "Port 1";
            this.checkBox_port1.UseVisualStyleBackColor = true;
            this.checkBox_port1.CheckedChanged += new System.EventHandler(this.port1_CheckedChanged);
            // 
            // checkBox_port10
            // 
            this.checkBox_port10.AutoSize = true;
            this.checkBox_port10.Location = new System.Drawing.Point(86, 60);
            this.checkBox_port10.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port10.Name = "checkBox_port10";
            this.checkBox_port10.Size = new System.Drawing.Size(61, 16);
            this.checkBox_port10.TabIndex = 50;
            this.checkBox_port10.Text = "Port 10";
            this.checkBox_port10.UseVisualStyleBackColor = true;
            this.checkBox_port10.CheckedChanged += new System.EventHandler(this.port10_CheckedChanged);
            // 
            // checkBox_port3
            // 
            this.checkBox_port3.AutoSize = true;
            this.checkBox_port3.Location = new System.Drawing.Point(5, 120);
            this.checkBox_port3.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port3.Name = "checkBox_port3";
            this.checkBox_port3.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port3.TabIndex = 43;
            this.checkBox_port3.Text = "Port 3";
            this.checkBox_port3.UseVisualStyleBackColor = true;
            this.checkBox_port3.CheckedChanged += new System.EventHandler(this.port3_CheckedChanged);
            // 
            // checkBox_port9
            // 
            this.checkBox_port9.AutoSize = true;
            this.checkBox_port9.Location = new System.Drawing.Point(5, 60);
            this.checkBox_port9.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port9.Name = "checkBox_port9";
            this.checkBox_port9.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port9.TabIndex = 49;
            this.checkBox_port9.Text = "Port 9";
            this.checkBox_port9.UseVisualStyleBackColor = true;
            this.checkBox_port9.CheckedChanged += new System.EventHandler(this.port9_CheckedChanged);
            // 
            // checkBox_port2
            // 
            this.checkBox_port2.AutoSize = true;
            this.checkBox_port2.Location = new System.Drawing.Point(86, 140);
            this.checkBox_port2.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port2.Name = "checkBox_port2";
            this.checkBox_port2.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port2.TabIndex = 42;
            this.checkBox_port2.Text = "Port 2";
            this.checkBox_port2.UseVisualStyleBackColor = true;
            this.checkBox_port2.CheckedChanged += new System.EventHandler(this.port2_CheckedChanged);
            // 
            // checkBox_port8
            // 
            this.checkBox_port8.AutoSize = true;
            this.checkBox_port8.Location = new System.Drawing.Point(86, 80);
            this.checkBox_port8.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port8.Name = "checkBox_port8";
            this.checkBox_port8.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port8.TabIndex = 48;
            this.checkBox_port8.Text = "Port 8";
            this.checkBox_port8.UseVisualStyleBackColor = true;
            this.checkBox_port8.CheckedChanged += new System.EventHandler(this.port8_CheckedChanged);
            // 
            // checkBox_port4
            // 
            this.checkBox_port4.AutoSize = true;
            this.checkBox_port4.Location = new System.Drawing.Point(86, 120);
            this.checkBox_port4.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port4.Name = "checkBox_port4";
            this.checkBox_port4.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port4.TabIndex = 44;
            this.checkBox_port4.Text = "Port 4";
            this.checkBox_port4.UseVisualStyleBackColor = true;
            this.checkBox_port4.CheckedChanged += new System.EventHandler(this.port4_CheckedChanged);
            // 
            // checkBox_port7
            // 
            this.checkBox_port7.AutoSize = true;
            this.checkBox_port7.Location = new System.Drawing.Point(5, 80);
            this.checkBox_port7.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port7.Name = "checkBox_port7";
            this.checkBox_port7.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port7.TabIndex = 47;
            this.checkBox_port7.Text = "Port 7";
            this.checkBox_port7.UseVisualStyleBackColor = true;
            this.checkBox_port7.CheckedChanged += new System.EventHandler(this.port7_CheckedChanged);
            // 
            // checkBox_port5
            // 
            this.checkBox_port5.AutoSize = true;
            this.checkBox_port5.Location = new System.Drawing.Point(5, 100);
            this.checkBox_port5.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_port5.Name = "checkBox_port5";
            this.checkBox_port5.Size = new System.Drawing.Size(55, 16);
            this.checkBox_port5.TabIndex = 45;
            this.checkBox_port5.Text = "Port 5";
            this.checkBox_port5.UseVisualStyleBackColor = true;
            this.checkBox_port5.CheckedChanged += new System.EventHandler(this.port5_CheckedChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(10, 174);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(66, 23);
            this.btnClear.TabIndex = 41;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmBroadcast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(171, 207);
            this.ControlBox = false;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBroadcast";
            this.Text = "Output Port Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBroadcast_FormClosing);
            this.Load += new System.EventHandler(this.frmBroadcast_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_port12;
        private System.Windows.Forms.CheckBox checkBox_port11;
        private System.Windows.Forms.CheckBox checkBox_port1;
        private System.Windows.Forms.CheckBox checkBox_port10;
        private System.Windows.Forms.CheckBox checkBox_port3;
        private System.Windows.Forms.CheckBox checkBox_port9;
        private System.Windows.Forms.CheckBox checkBox_port2;
        private System.Windows.Forms.CheckBox checkBox_port8;
        private System.Windows.Forms.CheckBox checkBox_port4;
        private System.Windows.Forms.CheckBox checkBox_port7;
        private System.Windows.Forms.CheckBox checkBox_port5;
        private System.Windows.Forms.CheckBox checkBox_port6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnClear;
    }
}
