/*
 * A Windows Forms dialog lets the user build a table of packet rows (level, waveform, pattern,
 * repeat count and gap) and sends it to the signal generator as a sequence of commands through
 * VisaMain. The constructor disables the VSG applet, reads the current frequency and output port,
 * and fills the waveform and pattern lists. Dispose puts the generator back in normal mode and
 * enables the applet again. Selecting a row copies its cells into the record panel, Apply writes
 * the panel back into the row, and Add and Remove edit the table. Start either replays the loaded
 * sequence or, if the shared _IsChange flag is set, loads the zero waveform and rewrites every
 * step. The zero waveform name and rate come only from an Apply on row 0, so that must happen
 * before a rebuilt sequence can refer to them.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.PacketTransmitter
{
    /// <summary>
    /// Single dialog class: the table, the record panel and the command building all share the
    /// form's fields.
    /// </summary>
    public class FormPacketTransmitter : Form
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.GroupBox groupBoxCommon;
        protected System.Windows.Forms.TextBox textBoxFrequency;
        private System.Windows.Forms.Label labelZerowave;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.Button buttonDownRow;
        private System.Windows.Forms.Button buttonUpRow;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonRemoveRow;
        private System.Windows.Forms.Button buttonAddRow;
        private System.Windows.Forms.DataGridView dgmtPackets;
        private System.Windows.Forms.GroupBox groupBoxTransmissionRecord;
        private System.Windows.Forms.Button buttonApplyRow;
        private System.Windows.Forms.Label labelWaveform;
        protected System.Windows.Forms.ComboBox comboBoxPattern;
        protected System.Windows.Forms.TextBox textBoxLevel;
        private System.Windows.Forms.Label labelRepeatCount;
        private System.Windows.Forms.Label labelPattern;
        private System.Windows.Forms.Label labelLevel;
        protected System.Windows.Forms.ComboBox comboBoxWaveform;
        private System.Windows.Forms.Label ROnlyTextOutputPort;
        private System.Windows.Forms.Label labelOutputPort;
        private System.Windows.Forms.Label labelGap;
        private System.Windows.Forms.Label ROnlyTextZerowaveform;
        private System.Windows.Forms.DataGridViewTextBoxColumn Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn Waveform;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatternGrpNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pattern;
        private System.Windows.Forms.DataGridViewTextBoxColumn RepeatCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gap;
        private System.Windows.Forms.NumericUpDown numericUpDownGap;
        private System.Windows.Forms.NumericUpDown numericUpDownRepeatCount;
        #endregion Controls

        #region Instance
        /// <summary>
        /// Holds the most recently constructed form for GetInstance; Dispose leaves it set.
        /// </summary>
        private static FormPacketTransmitter _Instance;
        #endregion Instance

        #region MemberVariable
        /// <summary>
        /// Supplied by the constructor and called once there, before the controls are built.
        /// </summary>
        private Action sendDisableVsgApplet = null;

        /// <summary>
        /// Supplied by the constructor and called from Dispose, on both the disposing and the
        /// non-disposing path.
        /// </summary>
        private Action sendEnableVsgApplet = null;

        /// <summary>
        /// Set by Apply, Add, Remove and by a waveform or pattern selection change, and cleared
        /// only after _ExecuteSequence succeeds. While it is false, Start replays the sequence
        /// already on the instrument. Selecting a row can also set it, because _SetTransferItems
        /// writes the combo boxes' Text.
        /// </summary>
        private bool _IsChange = false;
        #endregion MemberVariable

        #region ClassMethod
        protected override void Dispose(bool disposing)
        {
            // Disposing always returns the generator to normal mode and re-enables the VSG applet,
            // undoing the constructor's disable call.
            VisaMain.Write(":SOUR:GPRF:GEN:MODE NORMAL");
            this.sendEnableVsgApplet();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The grid is read-only, cannot add rows itself and selects one full row at a time, so
        /// rows change only through the Add, Remove and Apply buttons. Repeat Count ranges from 1
        /// to 3000. Gap is read-only text that moves in steps of 0.5 from 0.5 to 1500: the decimal
        /// bits with 65536 carry scale 1, so 5 reads as 0.5. Level accepts 6 characters and
        /// frequency accepts 11. The up and down row buttons are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPacketTransmitter));
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupBoxCommon = new System.Windows.Forms.GroupBox();
            this.ROnlyTextZerowaveform = new System.Windows.Forms.Label();
            this.ROnlyTextOutputPort = new System.Windows.Forms.Label();
            this.labelOutputPort = new System.Windows.Forms.Label();
            this.textBoxFrequency = new System.Windows.Forms.TextBox();
            this.labelZerowave = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.buttonDownRow = new System.Windows.Forms.Button();
            this.buttonUpRow = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonRemoveRow = new System.Windows.Forms.Button();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.dgmtPackets = new System.Windows.Forms.DataGridView();
            this.Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Waveform = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PatternGrpNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pattern = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RepeatCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxTransmissionRecord = new System.Windows.Forms.GroupBox();
            this.numericUpDownRepeatCount = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownGap = new System.Windows.Forms.NumericUpDown();
            this.labelGap = new System.Windows.Forms.Label();
            this.comboBoxWaveform = new System.Windows.Forms.ComboBox();
            this.buttonApplyRow = new System.Windows.Forms.Button();
            this.labelWaveform = new System.Windows.Forms.Label();
            this.comboBoxPattern = new System.Windows.Forms.ComboBox();
            this.textBoxLevel = new System.Windows.Forms.TextBox();
            this.labelRepeatCount = new System.Windows.Forms.Label();
            this.labelPattern = new System.Windows.Forms.Label();
            this.labelLevel = new System.Windows.Forms.Label();
            this.groupBoxCommon.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgmtPackets)).BeginInit();
            this.groupBoxTransmissionRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeatCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGap)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(712, 368);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(712, 25);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // groupBoxCommon
            // 
            this.groupBoxCommon.Controls.Add(this.ROnlyTextZerowaveform);
            this.groupBoxCommon.Controls.Add(this.ROnlyTextOutputPort);
            this.groupBoxCommon.Controls.Add(this.labelOutputPort);
            this.groupBoxCommon.Controls.Add(this.textBoxFrequency);
            this.groupBoxCommon.Controls.Add(this.labelZerowave);
            this.groupBoxCommon.Controls.Add(this.labelFrequency);
            this.groupBoxCommon.Location = new System.Drawing.Point(12, 3);
            this.groupBoxCommon.Name = "groupBoxCommon";
            this.groupBoxCommon.Size = new System.Drawing.Size(379, 83);
            this.groupBoxCommon.TabIndex = 1;
            this.groupBoxCommon.TabStop = false;
            // 
            // ROnlyTextZerowaveform
            // 
            this.ROnlyTextZerowaveform.AutoSize = true;
            this.ROnlyTextZerowaveform.Location = new System.Drawing.Point(141, 50);
            this.ROnlyTextZerowaveform.Name = "ROnlyTextZerowaveform";
            this.ROnlyTextZerowaveform.Size = new System.Drawing.Size(0, 12);
            this.ROnlyTextZerowaveform.TabIndex = 5;
            // 
            // ROnlyTextOutputPort
            // 
            this.ROnlyTextOutputPort.AutoSize = true;
            this.ROnlyTextOutputPort.Location = new System.Drawing.Point(307, 22);
            this.ROnlyTextOutputPort.Name = "ROnlyTextOutputPort";
            this.ROnlyTextOutputPort.Size = new System.Drawing.Size(0, 12);
            this.ROnlyTextOutputPort.TabIndex = 4;
            // 
            // labelOutputPort
            // 
            this.labelOutputPort.AutoSize = true;
            this.labelOutputPort.Location = new System.Drawing.Point(234, 22);
            this.labelOutputPort.Name = "labelOutputPort";
            this.labelOutputPort.Size = new System.Drawing.Size(66, 12);
            this.labelOutputPort.TabIndex = 3;
            this.labelOutputPort.Text = "Output Port:";
            // 
            // textBoxFrequency
            // 
            this.textBoxFrequency.Location = new System.Drawing.Point(143, 19);
            this.textBoxFrequency.MaxLength = 11;
            this.textBoxFrequency.Name = "textBoxFrequency";
            this.textBoxFrequency.Size = new System.Drawing.Size(77, 19);
            this.textBoxFrequency.TabIndex = 2;
            this.textBoxFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFrequency_KeyPress);
            // 
            // labelZerowave
            // 
            this.labelZerowave.AutoSize = true;
            this.labelZerowave.Location = new System.Drawing.Point(6, 50);
            this.labelZerowave.Name = "labelZerowave";
            this.labelZerowave.Size = new System.Drawing.Size(83, 12);
            this.labelZerowave.TabIndex = 1;
            this.labelZerowave.Text = "Zero waveform:";
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Location = new System.Drawing.Point(6, 22);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(98, 12);
            this.labelFrequency.TabIndex = 0;
            this.labelFrequency.Text = "Frequency （MHz）:";
            // 
            // buttonDownRow
            // 
            this.buttonDownRow.Image = ((System.Drawing.Image)(resources.GetObject("buttonDownRow.Image")));
            this.buttonDownRow.Location = new System.Drawing.Point(455, 142);
            this.buttonDownRow.Name = "buttonDownRow";
            this.buttonDownRow.Size = new System.Drawing.Size(26, 23);
            this.buttonDownRow.TabIndex = 7;
            this.buttonDownRow.UseVisualStyleBackColor = true;
            this.buttonDownRow.Visible = false;

            // 
            // buttonUpRow
            // 
            this.buttonUpRow.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpRow.Image")));
            this.buttonUpRow.Location = new System.Drawing.Point(455, 113);
            this.buttonUpRow.Name = "buttonUpRow";
            this.buttonUpRow.Size = new System.Drawing.Size(26, 23);
            this.buttonUpRow.TabIndex = 6;
            this.buttonUpRow.UseVisualStyleBackColor = true;
            this.buttonUpRow.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonRemoveRow);
            this.groupBox1.Controls.Add(this.buttonAddRow);
            this.groupBox1.Controls.Add(this.dgmtPackets);
            this.groupBox1.Controls.Add(this.groupBoxTransmissionRecord);
            this.groupBox1.Location = new System.Drawing.Point(12, 92);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(775, 270);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // buttonRemoveRow
            // 
            this.buttonRemoveRow.Location = new System.Drawing.Point(87, 223);
            this.buttonRemoveRow.Name = "buttonRemoveRow";
            this.buttonRemoveRow.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveRow.TabIndex = 7;
            this.buttonRemoveRow.Text = "Remove";
            this.buttonRemoveRow.UseVisualStyleBackColor = true;
            this.buttonRemoveRow.Click += new System.EventHandler(this.buttonRemoveRow_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Location = new System.Drawing.Point(6, 223);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(75, 23);
            this.buttonAddRow.TabIndex = 6;
            this.buttonAddRow.Text = "Add";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // dgmtPackets
            // 
            this.dgmtPackets.AllowUserToAddRows = false;
            this.dgmtPackets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgmtPackets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Level,
            this.Waveform,
            this.PatternGrpNo,
            this.Pattern,
            this.RepeatCount,
            this.Gap});
            this.dgmtPackets.Location = new System.Drawing.Point(8, 19);
            this.dgmtPackets.MultiSelect = false;
            this.dgmtPackets.Name = "transmitterTable";
            this.dgmtPackets.ReadOnly = true;
            this.dgmtPackets.RowTemplate.Height = 21;
            this.dgmtPackets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgmtPackets.Size = new System.Drawing.Size(561, 198);
            this.dgmtPackets.TabIndex = 5;
            this.dgmtPackets.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.transmissionTable_RowPostPaint);
            this.dgmtPackets.SelectionChanged += new System.EventHandler(this.dgmtPackets_SelectionChanged);
            // 
            // Level
            // 
            this.Level.HeaderText = "Level(dBm)";
            this.Level.Name = "Level";
            this.Level.ReadOnly = true;
            this.Level.Width = 80;
            // 
            // Waveform
            // 
            this.Waveform.HeaderText = "Waveform";
            this.Waveform.Name = "Waveform";
            this.Waveform.ReadOnly = true;
            this.Waveform.Width = 120;
            // 
            // PatternGrpNo
            // 
            this.PatternGrpNo.HeaderText = "PatternGrpNo";
            this.PatternGrpNo.Name = "PatternGrpNo";
            this.PatternGrpNo.ReadOnly = true;
            this.PatternGrpNo.Visible = false;
            // 
            // Pattern
            // 
            this.Pattern.HeaderText = "Pattern";
            this.Pattern.Name = "Pattern";
            this.Pattern.ReadOnly = true;
            this.Pattern.Width = 125;
            // 
            // RepeatCount
            // 
            this.RepeatCount.HeaderText = "Repeat Count";
            this.RepeatCount.Name = "RepeatCount";
            this.RepeatCount.ReadOnly = true;
            // 
            // Gap
            // 
            this.Gap.HeaderText = "Gap(ms)";
            this.Gap.Name = "Gap";
            this.Gap.ReadOnly = true;
            this.Gap.Width = 75;
            // 
            // groupBoxTransmissionRecord
            // 
            this.groupBoxTransmissionRecord.Controls.Add(this.numericUpDownRepeatCount);
            this.groupBoxTransmissionRecord.Controls.Add(this.numericUpDownGap);
            this.groupBoxTransmissionRecord.Controls.Add(this.labelGap);
            this.groupBoxTransmissionRecord.Controls.Add(this.comboBoxWaveform);
            this.groupBoxTransmissionRecord.Controls.Add(this.buttonApplyRow);
            this.groupBoxTransmissionRecord.Controls.Add(this.labelWaveform);
            this.groupBoxTransmissionRecord.Controls.Add(this.comboBoxPattern);
            this.groupBoxTransmissionRecord.Controls.Add(this.textBoxLevel);
            this.groupBoxTransmissionRecord.Controls.Add(this.labelRepeatCount);
            this.groupBoxTransmissionRecord.Controls.Add(this.labelPattern);
            this.groupBoxTransmissionRecord.Controls.Add(this.labelLevel);
            this.groupBoxTransmissionRecord.Location = new System.Drawing.Point(575, 13);
            this.groupBoxTransmissionRecord.Name = "groupBoxTransmissionRecord";
            this.groupBoxTransmissionRecord.Size = new System.Drawing.Size(189, 245);
            this.groupBoxTransmissionRecord.TabIndex = 8;
            this.groupBoxTransmissionRecord.TabStop = false;
            // 
            // numericUpDownRepeatCount
            // 
            this.numericUpDownRepeatCount.Location = new System.Drawing.Point(7, 147);
            this.numericUpDownRepeatCount.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownRepeatCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRepeatCount.Name = "numericUpDownRepeatCount";
            this.numericUpDownRepeatCount.Size = new System.Drawing.Size(57, 19);
            this.numericUpDownRepeatCount.TabIndex = 12;
            this.numericUpDownRepeatCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRepeatCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownGap
            // 
            this.numericUpDownGap.DecimalPlaces = 1;
            this.numericUpDownGap.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownGap.Location = new System.Drawing.Point(7, 184);
            this.numericUpDownGap.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numericUpDownGap.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownGap.Name = "numericUpDownGap";
            this.numericUpDownGap.ReadOnly = true;
            this.numericUpDownGap.Size = new System.Drawing.Size(57, 19);
            this.numericUpDownGap.TabIndex = 13;
            this.numericUpDownGap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownGap.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // labelGap
            // 
            this.labelGap.AutoSize = true;
            this.labelGap.Location = new System.Drawing.Point(5, 169);
            this.labelGap.Name = "labelGap";
            this.labelGap.Size = new System.Drawing.Size(52, 12);
            this.labelGap.TabIndex = 14;
            this.labelGap.Text = "Gap (ms)";
            // 
            // comboBoxWaveform
            // 
            this.comboBoxWaveform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWaveform.FormattingEnabled = true;
            this.comboBoxWaveform.Location = new System.Drawing.Point(7, 71);
            this.comboBoxWaveform.Name = "comboBoxWaveform";
            this.comboBoxWaveform.Size = new System.Drawing.Size(175, 20);
            this.comboBoxWaveform.TabIndex = 10;
            this.comboBoxWaveform.SelectedIndexChanged += new System.EventHandler(this.comboBoxWaveform_SelectedIndexChanged);
            // 
            // buttonApplyRow
            // 
            this.buttonApplyRow.Location = new System.Drawing.Point(6, 210);
            this.buttonApplyRow.Name = "buttonApplyRow";
            this.buttonApplyRow.Size = new System.Drawing.Size(75, 23);
            this.buttonApplyRow.TabIndex = 14;
            this.buttonApplyRow.Text = "Apply";
            this.buttonApplyRow.UseVisualStyleBackColor = true;
            this.buttonApplyRow.Click += new System.EventHandler(this.buttonApplyRow_Click);
            // 
            // labelWaveform
            // 
            this.labelWaveform.AutoSize = true;
            this.labelWaveform.Location = new System.Drawing.Point(5, 56);
            this.labelWaveform.Name = "labelWaveform";
            this.labelWaveform.Size = new System.Drawing.Size(55, 12);
            this.labelWaveform.TabIndex = 11;
            this.labelWaveform.Text = "Waveform";
            // 
            // comboBoxPattern
            // 
            this.comboBoxPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPattern.FormattingEnabled = true;
            this.comboBoxPattern.Location = new System.Drawing.Point(7, 109);
            this.comboBoxPattern.Name = "comboBoxPattern";
            this.comboBoxPattern.Size = new System.Drawing.Size(174, 20);
            this.comboBoxPattern.TabIndex = 11;
            this.comboBoxPattern.SelectedIndexChanged += new System.EventHandler(this.comboBoxPattern_SelectedIndexChanged);
            // 
            // textBoxLevel
            // 
            this.textBoxLevel.Location = new System.Drawing.Point(7, 34);
            this.textBoxLevel.MaxLength = 6;
            this.textBoxLevel.Name = "textBoxLevel";
            this.textBoxLevel.Size = new System.Drawing.Size(50, 19);
            this.textBoxLevel.TabIndex = 9;
            this.textBoxLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLevel_KeyPress);
            // 
            // labelRepeatCount
            // 
            this.labelRepeatCount.AutoSize = true;
            this.labelRepeatCount.Location = new System.Drawing.Point(5, 132);
            this.labelRepeatCount.Name = "labelRepeatCount";
            this.labelRepeatCount.Size = new System.Drawing.Size(75, 12);
            this.labelRepeatCount.TabIndex = 3;
            this.labelRepeatCount.Text = "Repeat Count";
            // 
            // labelPattern
            // 
            this.labelPattern.AutoSize = true;
            this.labelPattern.Location = new System.Drawing.Point(5, 94);
            this.labelPattern.Name = "labelPattern";
            this.labelPattern.Size = new System.Drawing.Size(42, 12);
            this.labelPattern.TabIndex = 2;
            this.labelPattern.Text = "Pattern";
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.Location = new System.Drawing.Point(5, 19);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(67, 12);
            this.labelLevel.TabIndex = 1;
            this.labelLevel.Text = "Level (dBm)";
            // 
            // FormPacketTransmitter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 399);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonDownRow);
            this.Controls.Add(this.buttonUpRow);
            this.Controls.Add(this.groupBoxCommon);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPacketTransmitter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Packet Transmitter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPacketTransmitter_FormClosing);
            this.groupBoxCommon.ResumeLayout(false);
            this.groupBoxCommon.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgmtPackets)).EndInit();
            this.groupBoxTransmissionRecord.ResumeLayout(false);
            this.groupBoxTransmissionRecord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRepeatCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGap)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns null until a form has been constructed, and afterwards the last one built, even
        /// once it is disposed.
        /// </summary>
        public static FormPacketTransmitter GetInstance()
        {
            return _Instance;
        }
        #endregion Component Designer generated code

        #region variable
        /// <summary>
        /// Maps each waveform name to its pattern items. It is filled once by _FillPatternList and
        /// then only read.
        /// </summary>
        private Dictionary<string, List<ComboBoxItem>> patternManager = new Dictionary<string, List<ComboBoxItem>>();
        #endregion variable

        #region MemberVariable
        System.Windows.Threading.DispatcherTimer _playContinuousTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Rounded ARB sample rate in Hz from the last Apply on row 0, passed to LoadZeroWaveform.
        /// </summary>
        double _sampleRate = double.NaN;

        /// <summary>
        /// Rounded number of samples in 0.5 ms at that rate; it also appears in the zero waveform
        /// name.
        /// </summary>
        double _point = double.NaN;
        #endregion MemberVariable

        #region constructor
        /// <summary>
        /// Order matters here: the applet is disabled first, then the controls are created, then
        /// instrument values are read, and the lists are filled last. If filling fails, the form
        /// disposes itself and the exception goes to the caller.
        /// </summary>
        public FormPacketTransmitter(
            Action disableVsgApplet,
            Action enableVsgApplet)
        {
            // Each new dialog replaces the stored instance returned by GetInstance.
            _Instance = this;
            this.sendDisableVsgApplet = disableVsgApplet;
            this.sendEnableVsgApplet = enableVsgApplet;

            // The VSG applet is disabled before any setup. Dispose is the only place shown that
            // enables it again.
            this.sendDisableVsgApplet();

            InitializeComponent();
            
            // Columns 0, 4 and 5 are Level, RepeatCount and Gap, so the numeric columns are
            // right-aligned.
            foreach (int no in new int[] { 0, 4, 5 })
            {
                dgmtPackets.Columns[no].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            // The table starts empty, so the record panel, Start and Remove start disabled and
            // only Add is enabled.
            this._SetInputControlEnable();
           
            VisaPacketTransmitter.InitSetting();
            this.textBoxFrequency.Text = ExDouble.ToMHz(VisaPacketTransmitter.GetFrequency()).ToString("F6");
            this.ROnlyTextOutputPort.Text = VisaPacketTransmitter.GetOutputPort().ToString();

            try
            {
                // Waveforms are filled first because _FillPatternList builds its cache from the
                // waveform combo's items and looks up the selected waveform text.
                this._FillWaveformList();
                this._FillPatternList();
            }
            catch
            {
                // Dispose writes normal mode and enables the applet again, undoing the disable
                // call above before the exception propagates.
                this.Dispose();
                throw;
            }            
        }
        #endregion constructer

        #region Event
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void textBoxFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the keystroke; TextUtil.IsNotDigit decides which
            // characters are refused.
            e.Handled = TextUtil.IsNotDigit(sender, e.KeyChar, true);
        }

        private void textBoxLevel_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = TextUtil.IsNotDigit(sender, e.KeyChar, true);
        }

        /// <summary>
        /// Disabling Start first means _SetControlEnable inside _StartPacketTransfer disables every
        /// top-level control while commands are sent.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.buttonStart.Enabled = false;

                this._StartPacketTransfer();
            }
            catch
            {
                throw;
            }
            finally
            {
                // This finally also runs when an exception escapes, so the controls always come
                // back.
                this.buttonStart.Enabled = true;

                // Start is enabled again just before this call, so every top-level control, Close
                // included, is turned back on whatever _StartPacketTransfer left disabled.
                this._SetControlEnable();
            }            
        }

        /// <summary>
        /// Stops the timer if present, cancels the running sequence on the instrument, then makes
        /// every top-level control match Start's enabled state.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (null != _playContinuousTimer)
            {
                _playContinuousTimer.Stop();
            }
            VisaMain.Write("SOURce:GPRF:GEN:SEQ:CAN");

            this._SetControlEnable();
        }

        private void FormPacketTransmitter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ties closing the form to the Close button's state, so closing is blocked while a run
            // holds the controls.
            e.Cancel = !this.buttonClose.Enabled;
        }

        /// <summary>
        /// Writes the panel into the selected row. With no row selected, _UpdateTransferRecord does
        /// nothing, but the row-0 branch is also skipped and _IsChange is still set.
        /// </summary>
        private void buttonApplyRow_Click(object sender, EventArgs e)
        {
            this._IsChange = true;

            int rowNo = this._GetSelectRowNo();
            this._UpdateTransferRecord(rowNo);

            if (rowNo == 0)
            {
                // Only row 0 changes the zero waveform, because the filler is built from the
                // sample rate of the waveform chosen for the first row. Loading that pattern first
                // lets the rate query report its rate.
                VisaArb.SetPattern(this.comboBoxWaveform.Text, ExObject.ToInt(((ComboBoxItem)this.comboBoxPattern.Items[this.comboBoxPattern.SelectedIndex]).Value));

                double sampleRate = VisaMain.QueryDouble(":SOUR:GPRF:GEN:ARB:WAV:SCL:RATE?");
                // Gives the number of samples in 0.5 ms at the ARB sample rate: 1 / rate * 1e6 is
                // the sample period in µs, and 500 µs divided by it is the count. For example, at
                // 20,000,000 Hz the period is 0.05 µs, giving 10000 points.
                double point = 500d / (1 / sampleRate * 1000000);

                this._sampleRate = Math.Round(sampleRate, 0);
                this._point = Math.Round(point, 0);

                // The name is the prefix, the rate and the point count, for example at 20,000,000
                // Hz it is prefix_20000000Hz_10000p. _StartPacketTransfer and _ExecuteSequence use
                // this label text as the zero waveform name.
                this.ROnlyTextZerowaveform.Text = string.Format("{0}_{1}Hz_{2}p", VisaMain.ZeroWaveformPrefix, Math.Round(sampleRate, 0), Math.Round(point, 0));
            }
        }

        /// <summary>
        /// Refuses to add while any existing row lacks a repeat count, or any row after the first
        /// lacks a gap, and reports the 1-based row number shown in the row header.
        /// </summary>
        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dgmtPackets.Rows.Count; i++)
            {
                if (this._GetCellValue(i, "RepeatCount").IsEmpty())
                {
                    InfoMsgBox.Show("[Repeat Count] is Empty." + "Row No:" + (i + 1));
                    return;
                }
                // Row 0 has no gap ("-----"), so only later rows must have one.
                if (0 < i && this._GetCellValue(i, "Gap").IsEmpty())
                {
                    InfoMsgBox.Show("[Gap] is Empty." + "Row No:" + (i + 1));
                    return;
                }
            }

            this._IsChange = true;


            // A new first row gets only the "-----" gap and keeps an empty Waveform, so Start
            // refuses to run until Apply fills it.
            int newRowNo = dgmtPackets.Rows.Add();
            // Making a cell current selects the new row, so SelectionChanged loads it into the
            // panel before its cells are copied. _SetTransferItems below refreshes the panel once
            // they are filled.
            dgmtPackets.CurrentCell = dgmtPackets.Rows[newRowNo].Cells[0];

            if (0 < newRowNo)
            {
                // New rows copy the previous row, except for Gap, which is set separately below.
                string[] names = { "Level", "Waveform", "PatternGrpNo", "Pattern", "RepeatCount" };
                foreach (string name in names)
                {
                    this._SetCellValue(newRowNo, name, this._GetCellValue(newRowNo - 1, name));
                }
                // The first row to get a gap (row 1) defaults to 0.5 ms. Later rows copy the
                // previous row's gap.
                this._SetCellValue(newRowNo, "Gap", ((1 == newRowNo) ? 0.5.ToString() : this._GetCellValue(newRowNo - 1, "Gap")));
                this._SetTransferItems(newRowNo);

                this._IsChange = true;
            }
            if (0 == newRowNo)
            {
                this._SetCellValue(newRowNo, "Gap", "-----");
            }

            this._SetInputControlEnable();
        }

        /// <summary>
        /// Called in the constructor and after every add or remove, so the buttons follow the row
        /// count.
        /// </summary>
        private void _SetInputControlEnable()
        {
            this.groupBoxTransmissionRecord.Enabled =　0 < this.dgmtPackets.Rows.Count;
            this.buttonStart.Enabled = 0 < this.dgmtPackets.Rows.Count;
            // The table is limited to 49 rows, which keeps the sequence within 99 steps (two per
            // row plus the leading filler).
            this.buttonAddRow.Enabled = 49 > this.dgmtPackets.Rows.Count;
            this.buttonRemoveRow.Enabled = 0 < this.dgmtPackets.Rows.Count;
        }

        /// <summary>
        /// Does nothing when no row is selected. Removing row 0 makes the next row the first one
        /// without repeating the row-0 Apply steps, so the zero waveform name and rate stay as they
        /// were.
        /// </summary>
        private void buttonRemoveRow_Click(object sender, EventArgs e)
        {
            int rowNo = this._GetSelectRowNo();
            if (0 > rowNo)
            {
                return;
            }

            this._IsChange = true;

            dgmtPackets.Rows.RemoveAt(rowNo);

            this._SetInputControlEnable();

            // Once the table is empty, the record inputs are blanked as well; the panel itself is
            // already disabled by _SetInputControlEnable.
            if (dgmtPackets.Rows.Count == 0)
            {
                this.textBoxLevel.Text = "";
                this.numericUpDownRepeatCount.Text = "";
                this.numericUpDownGap.Text = "";
            }
        }

        private void dgmtPackets_SelectionChanged(object sender, EventArgs e)
        {
            // Row 0 has no gap, so the Gap input is disabled while it is selected.
            this.numericUpDownGap.Enabled = (this._GetSelectRowNo() != 0);

            int rowNo = this._GetSelectRowNo();

            // _SetTransferItems ignores -1, which is what a selection cleared by a removal
            // produces.
            this._SetTransferItems(rowNo);
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header, 4 pixels in from its right
        /// edge.
        /// </summary>
        private void transmissionTable_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            System.Drawing.Rectangle rectangle;

            System.Drawing.Rectangle rowBounds = e.RowBounds;
            System.Drawing.Point location = rowBounds.Location;
            rectangle = new System.Drawing.Rectangle(location.X, e.RowBounds.Location.Y,
                this.dgmtPackets.RowHeadersWidth - 4, e.RowBounds.Height);

            // The number is painted on every repaint and is not stored in any cell.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                e.InheritedRowStyle.Font, rectangle, e.InheritedRowStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void comboBoxWaveform_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pattern combo is refilled from the cache for the new waveform, replacing the
            // previous pattern choice.
            this._FillPatternList();

            this._IsChange = true;
        }

        private void comboBoxPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._IsChange = true;
        }
        #endregion Event

        /// <summary>
        /// Every cell holds a string; a null value throws here when ToString is called on it.
        /// </summary>
        private void _SetCellValue(int rowNo, string columnName, object v)
        {
            this.dgmtPackets[columnName, rowNo].Value = v.ToString();
        }

        /// <summary>
        /// An unset cell reads as "", so the IsEmpty checks elsewhere treat never-filled cells as
        /// empty.
        /// </summary>
        private string _GetCellValue(int rowNo, string columnName)
        {
            object tempValue = this.dgmtPackets[columnName, rowNo].Value;
            return ((tempValue != null) ? tempValue.ToString() : "");
        }

        /// <summary>
        /// The reverse of _UpdateTransferRecord: it copies one row's cells into the record panel.
        /// </summary>
        private void _SetTransferItems(int rowNo)
        {
            if (0 > rowNo)
            {
                return;
            }

            this.textBoxLevel.Text       = this._GetCellValue(rowNo, "Level");
            this.comboBoxWaveform.Text   = this._GetCellValue(rowNo, "Waveform");
            this.comboBoxPattern.Text    = this._GetCellValue(rowNo, "Pattern");
            
            
            // An empty RepeatCount cell leaves the control showing the previous row's value
            // instead of blanking it.
            if (!this._GetCellValue(rowNo, "RepeatCount").IsEmpty())
            {
                this.numericUpDownRepeatCount.Text = this._GetCellValue(rowNo, "RepeatCount");
            }
            // For row 0 the Gap field is blanked, matching the "-----" placeholder in the table.
            this.numericUpDownGap.Text = ((0 == rowNo) ? "" : this._GetCellValue(rowNo, "Gap"));
        }

        /// <summary>
        /// The pattern group number goes into the hidden PatternGrpNo column, and _ExecuteSequence
        /// later sends it in PATT:SEL.
        /// </summary>
        private void _UpdateTransferRecord(int rowNo)
        {
            if (0 > rowNo)
            {
                return;
            }

            this._SetCellValue(rowNo, "Level",          this.textBoxLevel.Text);
            this._SetCellValue(rowNo, "Waveform",       this.comboBoxWaveform.Text);
            // Throws ArgumentOutOfRangeException when no pattern is selected, before any cell of
            // the row has been changed.
            this._SetCellValue(rowNo, "PatternGrpNo",   ((ComboBoxItem)this.comboBoxPattern.Items[this.comboBoxPattern.SelectedIndex]).Value);
            this._SetCellValue(rowNo, "Pattern",        this.comboBoxPattern.Text);
            // The NumericUpDown display text is stored, so the cells hold numbers as formatted by
            // the current culture.
            this._SetCellValue(rowNo, "RepeatCount",    this.numericUpDownRepeatCount.Text);
            
            // Row 0 keeps its "-----" gap placeholder.
            if (0 != rowNo)
            {
                this._SetCellValue(rowNo, "Gap", this.numericUpDownGap.Text);
            }
        }

        /// <summary>
        /// Returns -1 when no row is selected. MultiSelect is off, so at most one row is selected.
        /// </summary>
        private int _GetSelectRowNo()
        {
            int rowNo = -1;

            // Only the first selected row is taken.
            foreach (DataGridViewRow row in this.dgmtPackets.SelectedRows)
            {
                rowNo = row.Index;
                break;
            }

            return rowNo;
        }

        /// <summary>
        /// Each waveform name is added once; these names become the keys of patternManager.
        /// </summary>
        private void _FillWaveformList()
        {
            var waveList = VisaMain.GetMemoryWaveformList();

            foreach (string tempWave in waveList)
            {
                if (!this.comboBoxWaveform.Items.Contains(tempWave))
                {
                    this.comboBoxWaveform.Items.Add(tempWave);
                }
            }

            ComboUtil.SelectFirstItem(this.comboBoxWaveform);

            ComboUtil.ResizeDropDownWidth(this.comboBoxWaveform);
        }

        private void _FillPatternList()
        {
            // Patterns for every waveform are queried once and cached. Later waveform changes only
            // refill the combo box from the cache.
            if (this.patternManager.Count == 0)
            {
                foreach (string waveFormName in this.comboBoxWaveform.Items)
                {
                    var patterns = new List<ComboBoxItem>();
                    // Waveforms whose pattern query fails make the exception leave this method,
                    // which the constructor turns into a dispose and rethrow.
                    var patternParam = VisaMain.GetPatternList(waveFormName);

                    foreach (var key in patternParam.Keys)
                    {
                        patterns.Add(new ComboBoxItem(patternParam[key], key));
                    }

                    // Duplicate names are skipped, so the first pattern list stored for a name is
                    // kept.
                    if (!this.patternManager.ContainsKey(waveFormName))
                    {
                        this.patternManager.Add(waveFormName, patterns);
                    }
                }
            }
            this.comboBoxPattern.Items.Clear();
            // Throws KeyNotFoundException if the selected waveform text has no cache entry, for
            // example when the waveform list is empty.
            foreach (var item in this.patternManager[this.comboBoxWaveform.Text])
            {
                this.comboBoxPattern.Items.Add(item);
            }

            ComboUtil.SelectFirstItem(this.comboBoxPattern);

            ComboUtil.ResizeDropDownWidth(this.comboBoxPattern);
        }

        /// <summary>
        /// Every top-level control follows the enabled state of the Start button.
        /// </summary>
        private void _SetControlEnable()
        {
            // Only direct children of the form change; controls inside the group boxes follow
            // their box's Enabled state.
            foreach (Control control in this.Controls)
            {
                control.Enabled = this.buttonStart.Enabled;
            }
        }

        private void _StartPacketTransfer()
        {
            // Row 0 with no waveform means Apply has not been used yet.
            if (0 >= this.dgmtPackets.Rows.Count || this._GetCellValue(0, "Waveform").IsEmpty())
            {
                InfoMsgBox.Show("[Transmitter Table] is Empty.");
                return;
            }
            // The caller has already disabled Start, so this disables every top-level control for
            // the run.
            this._SetControlEnable();

            // With no edits since the last run, the loaded sequence is replayed through RLIS
            // instead of being rebuilt and reloaded.
            if (!this._IsChange)
            {
                // RLIS re-runs the sequence already loaded on the instrument; no table row is
                // read.
                VisaMain.Write(":SOUR:GPRF:GEN:SEQ:RLIS");               
                // Start is still disabled, so the controls stay off until the caller's finally
                // enables them.
                this._SetControlEnable();
                return;
            }
            // The zero waveform must be loaded before _ExecuteSequence refers to it by name. If no
            // row 0 Apply has happened, _sampleRate and _point are still NaN.
            VisaPacketTransmitter.LoadZeroWaveform(this._sampleRate, this._point, this.ROnlyTextZerowaveform.Text);
            try
            {
                this._ExecuteSequence();

                this._IsChange = false;
            }
            catch
            {
                // The error is shown and not rethrown. _IsChange stays true, so the next Start
                // rebuilds the whole sequence.
                InfoMsgBox.Show("Failed to set the sequence.");
            }
            finally
            {
                // Close stays disabled after a run, and FormClosing cancels closing while it is
                // disabled, so the window cannot be closed at this point.
                this.buttonClose.Enabled = false;
                
                this._SetControlEnable();
            }                     
        }

        /// <summary>
        /// 周波数記録、パケット・記録、レベル記録をVSGに出力する
        /// </summary>
        private void _ExecuteSequence()
        {
            // rowCount sets the RX step count and the width of every ByN list below.
            int rowCount = (int)this.dgmtPackets.Rows.Count;

            // SEQUENCE          
            if (!VisaMain.Write(
                    ":SOUR:GPRF:GEN:SEQ:COMB:PATT 1, 1",
                    ":SOUR:GPRF:GEN:SEQ:REIN ON",
                    ":SOUR:GPRF:GEN:SEQ:RX:GEN:SST 1, 1, " + rowCount,
                    ":SOUR:GPRF:GEN:SEQ:RX:GEN:REP 1, SINGLE",
                    ":SOUR:GPRF:GEN:SEQ:RX:GEN:GOTO 1, 1",
                    ":SOUR:GPRF:GEN:SEQ:RX:BBM:ALL 1," + "ARB".ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:FREQ:ALL 1, " + (this.textBoxFrequency.Text.Replace(',', '.') + "MHZ").ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:ENDC:ALL 1, " + "TRIGGER".ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL:ALL 1, " + "0.000".ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:NSLC:ALL 1," + "NSEGMENT".ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR:ALL 1, " + "WFGEND".ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:OUTP:STAT:ALL 1," + ("PORT" + this.ROnlyTextOutputPort.Text).ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:RX:WCTR:ALL 1," + "OFF".ByN(rowCount),
                    ":SOUR:GPRF:GEN:SEQ:WAV:GEN:DM:POL 1,NORMAL",
                    ":SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,1,'" + this.ROnlyTextZerowaveform.Text + "',1",
                    ":SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,1,REPEAT",
                    ":SOUR:GPRF:GEN:SEQ:WAV:IREP 1,1,1",
                    ":SOUR:GPRF:GEN:SEQ:WAV:GETR 1,1,OFF"
                    ))
            {
                // Write reports failure of the fixed block as false. This bare exception lands in
                // _StartPacketTransfer's catch, which shows the failure message.
                throw new Exception();
            }
       

            // One list is reused: first for waveform step commands, then for RX level commands.
            List<string> values = new List<string>();
         //SEQUENCE:WAVEFORM PAKET and Record
            CvLog.DebugLog("\n packect ==========================================\n");
            // Step 1 is the leading zero waveform set up in the fixed block, so packet steps start
            // at 2. Each row uses two steps, packet then filler, so row i takes step 2i+2 and its
            // filler takes 2i+3. With 49 rows the last filler is step 99.
            int stepNo = 1;
            values.Clear();
            
            // A row with an empty waveform ends the loop, but the last-row checks still compare
            // against the full row count.
            for (int i = 0; i < dgmtPackets.Rows.Count; i++)
            {
                // The step increments before the row is read: row 0 gets step 2 and filler 3, row
                // 1 gets step 4 and filler 5.
                stepNo++;

                string waveName = this._GetCellValue(i, "Waveform");
                if (waveName.IsEmpty())
                {
                    break;
                }
                // The pattern group number comes from the hidden column that Apply sets, not from
                // the visible Pattern text.
                int patternGrpNo = this._GetCellValue(i, "PatternGrpNo").ToInt();
                int repeatCount = this._GetCellValue(i, "RepeatCount").ToInt();

                string setting;
                // The waveform name is sent inside single quotes, for example
                // :SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,2,'name',3.
                setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,{0},'{1}',{2}", stepNo, waveName, patternGrpNo);
                values.Add(setting);

                setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,{0},REPEAT", stepNo);
                values.Add(setting);

                setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:IREP 1,{0},{1}", stepNo, repeatCount);
                values.Add(setting);

                // Packet steps have GETR ON except the last, which is OFF. The filler steps are
                // always OFF.
                if (i == (dgmtPackets.Rows.Count - 1))
                {
                    setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:GETR 1,{0},OFF", stepNo);
                }
                else
                {
                    setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:GETR 1,{0},ON", stepNo);
                }
                
                values.Add(setting);
                stepNo++;

                // Every filler plays pattern 1 of the zero waveform, like the leading step 1.
                setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,{0},'{1}',1", stepNo, this.ROnlyTextZerowaveform.Text);
                values.Add(setting);

                setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:GETR 1,{0},OFF", stepNo);
                values.Add(setting);

                if (i == (dgmtPackets.Rows.Count - 1))
                {
                    // NONE on the last filler ends the sequence there, while REPEAT on the earlier
                    // fillers lets it continue.
                    setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,{0},NONE", stepNo);
                    values.Add(setting);
                    // Deletes the step after the last filler so no stale step from an earlier,
                    // longer run stays in the sequence. With the 49-row limit stepNo is at most
                    // 99, so this always runs.
                    if (100 > stepNo)
                    {
                        values.Add(":SOUR:GPRF:GEN:SEQ:WAV:PATT:DEL 1," + (stepNo + 1));
                    }
                }
                else
                {
                    setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,{0},REPEAT", stepNo);
                    values.Add(setting);

                    // Each row's Gap sets the silence before that row, so the filler after row i
                    // takes the gap of row i + 1. The filler repeats gap / 0.5 times, which
                    // assumes one zero-waveform pass lasts 0.5 ms; for example a 2.5 ms gap gives
                    // 5 repeats. The Gap text comes from the control's display text and is read
                    // with a point as the decimal mark, whatever the current culture.
                    double gap = double.Parse(this._GetCellValue(i + 1, "Gap").Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    // string.Format uses the current culture for the quotient. Gap moves in steps
                    // of 0.5, so the quotient is a whole number such as 5.
                    setting = string.Format(":SOUR:GPRF:GEN:SEQ:WAV:IREP 1,{0},{1}", stepNo, gap / 0.5);
                    values.Add(setting);
                }
            }

            // All waveform step commands go out as one batch before any level is set.
            VisaMain.Write(values);

            //SEQUENCE:RX LEVEL
            CvLog.DebugLog("\n level  ==========================================\n");
            values.Clear();
            // An empty Level cell inherits the previous row's level. If row 0 is empty, MIN is
            // used. RX levels are indexed 1..rowCount, one per row, unlike the waveform steps.
            string level = " MIN";
            
            for (int i = 0; i < dgmtPackets.Rows.Count; i++)
            {
                // Level indexes are 1-based and match row order, so row 0 is RX step 1.
                stepNo = i + 1;
                string tempLevel = this._GetCellValue(i, "Level");

                if (!tempLevel.IsEmpty())
                {
                    // "-10,5" and "-10.5" both become "-10.5DBM".
                    level = tempLevel.Replace(',', '.') + "DBM";
                }
                // For example, row 0 with level -10.5 gives :SOUR:GPRF:GEN:SEQ:RX:LEV 1, 1,
                // -10.5DBM; the default " MIN" keeps its leading space.
                string setting = string.Format(":SOUR:GPRF:GEN:SEQ:RX:LEV 1, {0}, {1}", stepNo, level);

                values.Add(setting);
            }

            // Switching to sequence mode and executing come after every waveform and level
            // command, so the run starts with the full table loaded.
            values.Add(":SOUR:GPRF:GEN:MODE SEQUENCE");
            values.Add(":SOUR:GPRF:GEN:SEQ:EXEC");
            VisaMain.Write(values);
        }        
        #endregion ClassMethod
    }

    /// <summary>
    /// String helper for building comma lists of identical values in the RX ALL commands.
    /// </summary>
    internal static class ExPacketString
    {
        /// <summary>
        /// n copies of the text joined by commas, the value list of one :SEQ:RX:...:ALL command:
        /// "ARB".ByN(3) is "ARB,ARB,ARB".
        /// </summary>
        public static string ByN(this string s, int n)
        {
            // n = 0 gives an empty string, and a negative n throws ArgumentOutOfRangeException
            // from Enumerable.Repeat.
            return string.Join(",", Enumerable.Repeat(s, n));
        }
    }
}
