/*
 * Shows the instrument's data table as text in a read-only box: up to 8192 values, 32 to a line,
 * each line led by its four-digit offset. It can also save the shown lines to a file.
 * UpdateDisplayMeasData reads the bit table or the symbol table depending on _CurrentDataType.
 * ChangeCurrentDataType switches the type and reads again, while SetCurrentDataType only switches
 * it. DispMeasData is static and writes into the form held in _frmDetectedData, so that reference
 * must be set before the form loads. A one-second timer closes the window once
 * AppletViewer.IsApplet turns false, and closing clears the reference.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.UI
{
    /// <summary>
    /// Window showing the detected data, bits or symbols as the data type selects, as rows of 32
    /// fields. The open instance is tracked in _frmDetectedData.
    /// </summary>
    public class frmDetectedData : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.RichTextBox rtbDataTable;
        private System.Windows.Forms.Timer timDetected;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        public static frmDetectedData _frmDetectedData;

        /// <summary>
        /// "Bit" or "Symbol", the Data Type of the Data Table segment.
        /// </summary>
        private string _CurrentDataType = "Bit";

        /// <summary>
        /// Disposes resources used by the form.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDetectedData));
            this.btnClose = new System.Windows.Forms.Button();
            this.rtbDataTable = new System.Windows.Forms.RichTextBox();
            this.timDetected = new System.Windows.Forms.Timer(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(308, 519);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(159, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // rtbDataTable
            // 
            this.rtbDataTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbDataTable.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rtbDataTable.Location = new System.Drawing.Point(12, 12);
            this.rtbDataTable.Name = "rtbDataTable";
            this.rtbDataTable.ReadOnly = true;
            this.rtbDataTable.Size = new System.Drawing.Size(450, 501);
            this.rtbDataTable.TabIndex = 2;
            this.rtbDataTable.Text = "";
            // 
            // timDetected
            // 
            this.timDetected.Enabled = true;
            this.timDetected.Interval = 1000;
            this.timDetected.Tick += new System.EventHandler(this.timDetected_Tick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(12, 519);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(159, 37);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmDetectedData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(479, 568);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.rtbDataTable);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(495, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(495, 200);
            this.Name = "frmDetectedData";
            this.Text = "Data Table";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDetectedData_FormClosing);
            this.Load += new System.EventHandler(this.frmDetectedData_Load);
            this.ResumeLayout(false);

        }

        public static frmDetectedData FormDetectedDataInstance
        {
            get { return _frmDetectedData; }
            set
            {
                _frmDetectedData = value;
            }
        }

        public frmDetectedData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Close Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmDetectedData_Load(object sender, EventArgs e)
        {
            this.timDetected.Enabled = true;
            // The first read happens on load. Because DispMeasData writes into _frmDetectedData
            // rather than this form, the reference must already point here.
            UpdateDisplayMeasData();
        }

        public void SetCurrentDataType(string dataType)
        {
            _CurrentDataType = dataType;
        }

        public void ChangeCurrentDataType(string dataType)
        {
            SetCurrentDataType(dataType);
            UpdateDisplayMeasData();
        }

        /// <summary>
        /// Reads the data table of the current data type from the instrument and shows it.
        /// </summary>
        public void UpdateDisplayMeasData()
        {
            // Only the exact text "Symbol" reads the symbol table; any other value, "Bit"
            // included, reads bits.
            DispMeasData(_CurrentDataType == "Symbol" ? VisaZWave.GetDataOfDataTableSymbol() : VisaZWave.GetDataOfDataTableBit());
        }

        public static bool DispMeasData(string dtDataTable)
        {
            bool result = false;
            int lngData = 0;
            int lngCounter;
            int lngCounter2;
            int lngCounter3;
            string caption;

            // Split always returns at least one field, so an empty reply still produces a single
            // line reading "0000 : ".
            string[] strDataTable = dtDataTable.Split(new Char[] {','});

            if( strDataTable != null )
            {
                // The display is capped at 8192 values, which is 256 lines of 32.
                if( strDataTable.Count() > 8192 )
                {
                    lngData = 8192;
                }
                else
                {
                    lngData = strDataTable.Count();
                }
                // lngCounter2 is the number of fields on the current line: 32, or the whole count
                // when the table is shorter than one line.
                if( lngData < 32 )
                {
                    lngCounter2 = lngData;
                }
                else
                {
                    lngCounter2 = 32;
                }

                _frmDetectedData.rtbDataTable.Text = "";

                for( lngCounter = 0; lngCounter < lngData; lngCounter += 32 )
                {
                    // The offset of the line's first value, padded to four digits, such as "0032 :
                    // ".
                    caption = lngCounter.ToString("0000") + " : ";
                    for( lngCounter3=0; lngCounter3<lngCounter2; lngCounter3++ )
                    {
                       // Fields are joined with no separator between them.
                       caption += strDataTable[lngCounter + lngCounter3];
                    }
                    caption += "\n";
                    _frmDetectedData.rtbDataTable.Text += caption;

                    // Before the last line the width shrinks to what remains. With 70 values: at
                    // offset 32, 32 + 64 > 70 sets the width to 70 - 64 = 6, so the line at 64
                    // shows values 64 to 69. With exactly 64 values the width becomes 0, and the
                    // loop ends because 64 is not below 64.
                    if (lngCounter + 64 > lngData)
                    {
                        lngCounter2 = lngData - (lngCounter + 32);
                    }
                }
                result = true;
            }

            return result;
        }

        private void frmDetectedData_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormDetectedDataInstance = null;
        }

        private void timDetected_Tick(object sender, EventArgs e)
        {
            // The timer is paused while it checks and is started again afterwards.
            this.timDetected.Enabled = false;
            
            // The window closes itself once AppletViewer reports that IsApplet is false.
            if( !AppletViewer.IsApplet )
            {
                this.Close();
            }
            
            this.timDetected.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.OverwritePrompt = true;
            this.saveFileDialog1.Filter = "CSV(*.csv)|*.csv";
            
            DialogResult dgResult = this.saveFileDialog1.ShowDialog();
            
            // Only Cancel stops the save; every other dialog result goes on to write.
            if (dgResult == DialogResult.Cancel)
            {
                return;
            }

            string strFileName = this.saveFileDialog1.FileName;
            // The file is overwritten. The dialog has already asked before replacing an existing
            // file.
            System.IO.StreamWriter outStream = new System.IO.StreamWriter(strFileName);

            string strBuf = "";
            int i = 0;

            // A title line with the current local date and time, followed by a blank line.
            strBuf = "Rendalor CombiView,MU887000A,Z-Wave Application Applet (Z-Wave)," + DateTime.Now.ToString();
            outStream.Write(strBuf + outStream.NewLine + outStream.NewLine);
            strBuf = "Data Table(" + _CurrentDataType + ")";
            outStream.Write(strBuf + outStream.NewLine + outStream.NewLine);

            for (i = 0; i < this.rtbDataTable.Lines.Length; i++)
            {
                strBuf = this.rtbDataTable.Lines[i];
                // Substring(7) drops the seven-character "0000 : " prefix. Lines of seven
                // characters or fewer are skipped, such as the empty line after the final "\n" and
                // the prefix-only line of an empty table.
                if (strBuf.Length >= 8)
                {
                    outStream.Write(strBuf.Substring(7) + outStream.NewLine);
                }
            }
            outStream.WriteLine();
            outStream.Close();
        }
    }
}
