/*
 * Shows per-packet measurement results in a read-only grid whose first column numbers the packets.
 * The static methods act on the form held in FormMeasurementDataInstance, so it must be set before
 * they are called. DispPacketNo rebuilds the rows, DispMeasData fills one column, and closing the
 * form clears the instance.
 */
using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.UI
{
    /// <summary>
    /// Window showing the results of each packet, one row a packet: transmit power, frequency
    /// error and the power monitor values, each read as a comma-separated list. The open instance
    /// is tracked in FormMeasurementDataInstance.
    /// </summary>
    public class frmMeasData : Form
    {
        private System.Windows.Forms.DataGridView dgvMeasData;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// The single form that the static display methods write to; it is set through
        /// FormMeasurementDataInstance and cleared on closing.
        /// </summary>
        private static frmMeasData _frmMeasData;
        /// <summary>
        /// Supplies StorageCount for the row count; when it is null, DispPacketNo leaves the table
        /// empty.
        /// </summary>
        private PanelZWave _p;

        private void InitializeComponent()
        {
            this.dgvMeasData = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeasData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMeasData
            // 
            this.dgvMeasData.AllowUserToAddRows = false;
            this.dgvMeasData.AllowUserToDeleteRows = false;
            this.dgvMeasData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMeasData.Location = new System.Drawing.Point(12, 12);
            this.dgvMeasData.Name = "dgvMeasData";
            this.dgvMeasData.ReadOnly = true;
            this.dgvMeasData.RowHeadersVisible = false;
            this.dgvMeasData.Size = new System.Drawing.Size(660, 501);
            this.dgvMeasData.TabIndex = 0;
            foreach (string header in new string[] { "Packet No", "Transmit power [dBm]", "Transmit frequency error [Hz]",
                                                     "Power Monitor [%]", "Power Monitor [bit]", "Power Monitor [ms]" })
            {
                this.dgvMeasData.Columns.Add(header, header);
            }
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(513, 519);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(159, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmMeasData
            // 
            this.ClientSize = new System.Drawing.Size(684, 568);
            this.Controls.Add(this.dgvMeasData);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMeasData";
            this.Text = "Each Packet Results";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMeasData_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeasData)).EndInit();
            this.ResumeLayout(false);
        }

        public static frmMeasData FormMeasurementDataInstance
        {
            get { return _frmMeasData; }
            set { _frmMeasData = value; }
        }

        public frmMeasData(PanelZWave p)
        {
            _p = p;
            InitializeComponent();
        }

        /// <summary>
        /// Starts a new table: one numbered row for each packet of the storage count.
        /// </summary>
        public static void DispPacketNo()
        {
            _frmMeasData.dgvMeasData.Rows.Clear();
            // A StorageCount of 3 gives rows numbered 1, 2 and 3.
            _frmMeasData._AddRows(_frmMeasData._p == null ? 0 : _frmMeasData._p.StorageCount);
        }

        /// <summary>
        /// Writes the comma-separated values of one result, packet by packet, into the given column
        /// (1 to 5); rows are added when the reply holds more packets than the table.
        /// </summary>
        public static bool DispMeasData(int column, string data)
        {
            // Null or empty input returns false and leaves the table unchanged.
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }
            string[] values = data.Split(',');
            DataGridView dgv = _frmMeasData.dgvMeasData;
            // Rows are only ever added, so rows past the end of a shorter reply keep their old
            // values: "1.2, 3.4" in a three-row table writes rows 1 and 2 only.
            _frmMeasData._AddRows(values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                // Column 0 holds the packet number, so column 1 is transmit power and column 5 is
                // Power Monitor [ms].
                dgv.Rows[i].Cells[column].Value = values[i].Trim();
            }
            return true;
        }

        private void _AddRows(int count)
        {
            // New rows are numbered from the current count: with 2 rows and a count of 4, rows 3
            // and 4 are added.
            while (dgvMeasData.Rows.Count < count)
            {
                dgvMeasData.Rows.Add((object)(dgvMeasData.Rows.Count + 1));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmMeasData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the tracked instance so later calls do not reach a closed form.
            FormMeasurementDataInstance = null;
        }
    }
}
