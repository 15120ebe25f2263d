/*
 * Lets the user edit eight receive tones per channel, left and right, for an FM, analog audio or
 * digital audio segment, and writes the edits back into that segment's tone tables. CreateList
 * must run before the form is shown. It stores the segment in SegmentInfo, picks the title,
 * level-column header and decimal digits by segment name, and fills both grids. The OK handler and
 * the range checks later read that same SegmentInfo. Paired left and right grid events all go to
 * shared handlers. These filter typed characters, reformat numbers to a fixed count of decimals
 * and tint out-of-range cells. OK copies every row back into the segment's tone objects, while
 * Cancel closes without copying.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// FormAfToneSetting
    /// </summary>
    public partial class FormAfToneSetting : Form
    {
        /// <summary>FM Title</summary>
        private static readonly string TitleRxFm      = " : FM AF Tone Setting";
        /// <summary>Audio Title</summary>
        private static readonly string TitleRxAudio   = " : AF Tone Setting";
        /// <summary>FM Level Unit</summary>
        private static readonly string UnitDev = "Deviation(Hz)";
        /// <summary>Audio Level Unit(mVp)</summary>
        private static readonly string UnitLevMvp     = "Level(mVp)";
        /// <summary>Audio Level Unit(dBFS)</summary>
        private static readonly string UnitLevDbfs    = "Level(dBFS)";

        /// <summary>FM_MAX Frequency</summary>
        private const double FmFrequencyMax = 40000;
        /// <summary>FM_MIN Frequency</summary>
        private const double FmFrequencyMin = 20;

        /// <summary>ANALOG_MAX Frequency</summary>
        private const double AnalogFrequencyMax = 20000;
        /// <summary>ANALOG_MIN Frequency</summary>
        private const double AnalogFrequencyMin = 20;

        /// <summary>DIGITAL(44.1kHz,48kHz)_MAX Frequency</summary>
        private const double DigitalFrequencyMax44 = 20000;
        /// <summary>DIGITAL(44.1kHz,48kHz)_MIN Frequency</summary>
        private const double DigitalFrequencyMin44 = 20;
        /// <summary>DIGITAL(32kHz)_MAX Frequency</summary>
        private const double DigitalFrequencyMax32 = 14000;
        /// <summary>DIGITAL(32kHz)_MIN Frequency</summary>
        private const double DigitalFrequencyMin32 = 20;
        /// <summary>DIGITAL(16kHz)_MAX Frequency</summary>
        private const double DigitalFrequencyMax16 = 7000;
        /// <summary>DIGITAL(16kHz)_MIN Frequency</summary>
        private const double DigitalFrequencyMin16 = 20;

        /// <summary>FM_MAX ToneDeviation</summary>
        private const double DeviationFrequencyMax = 100000;
        /// <summary>FM_MIN ToneDeviation</summary>
        private const double DeviationFrequencyMin = 0;

        /// <summary>ANALOG_MAX LevelmVp</summary>
        private const double LevelmVpMax = 5000;
        /// <summary>ANALOG_MIN LevelmVp</summary>
        private const double LevelmVpMin = 1;

        /// <summary>DIGITAL_MAX LeveldBFS</summary>
        private const double LeveldBFSMax = 0;
        /// <summary>DIGITAL_MIN LeveldBFS</summary>
        private const double LeveldBFSMin = -40;

        /// <summary>FM略称</summary>
        private const string RX_FM               = "RX-FM";
        /// <summary>Audio略称</summary>
        private const string RX_AUDIO_ANALOG     = "RX-Audio(Analog)";

        /// <summary>キー状態（フラグ）</summary>
        private Boolean JudgeKey = true;
        /// <summary>セグメント情報</summary>
        private BaseSegment SegmentInfo;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public FormAfToneSetting()
        {
            // Only builds the controls; the grids stay empty until CreateList is called.
            InitializeComponent();
        }

        /// <summary>
        /// Fills both grids from the segment's tone tables and sets up the form for the segment
        /// kind. The kind is chosen by comparing Name with the two abbreviations; any other name is
        /// cast to SegmentRxAudioDigital, and that cast throws if the segment is another type. Each
        /// table is read at keys 1 through 8, so a table lacking one of those keys throws
        /// KeyNotFoundException. Rows are written by index 0 to 7 right after each Add, which
        /// assumes both grids start empty.
        /// </summary>
        public void CreateList(BaseSegment seg)
        {
            // セグメント情報取得
            SegmentInfo = seg;

            Dictionary<int, ToneInfo> leftToneInfo;
            Dictionary<int, ToneInfo> rightToneInfo;

            // FM: column 3 shows deviation in Hz and both numbers keep one decimal place, so 1000
            // displays as "1000.0".
            if (SegmentInfo.Name == RX_FM)
            {
                // RX-FMセグメント
                leftToneInfo =  ((SegmentRxFm)SegmentInfo).LeftChannel.ToneInfos;
                rightToneInfo = ((SegmentRxFm)SegmentInfo).RightChannel.ToneInfos;
                this.Text = SegmentInfo.Name + TitleRxFm;
                lstLeftCh.Columns[3].HeaderText = UnitDev;
                lstRightCh.Columns[3].HeaderText = UnitDev;
                ResolutionDigNumFreq = 1;
                ResolutionDigNumLevel = 1;
            }
            else if (SegmentInfo.Name == RX_AUDIO_ANALOG)
            {
                // RX-Audio(Analog)セグメント
                leftToneInfo    = ((SegmentRxAudioAnalog)SegmentInfo).LeftChannel.ToneInfos;
                rightToneInfo   = ((SegmentRxAudioAnalog)SegmentInfo).RightChannel.ToneInfos;
                this.Text = SegmentInfo.Name + TitleRxAudio;
                lstLeftCh.Columns[3].HeaderText = UnitLevMvp;
                lstRightCh.Columns[3].HeaderText = UnitLevMvp;
                // Analog: level is in mVp, and frequency and level both get two decimals, so 1
                // displays as "1.00".
                ResolutionDigNumFreq = 2;
                ResolutionDigNumLevel = 2;
            }
            else
            {
                // RX-Audio(Digital)セグメント
                leftToneInfo    = ((SegmentRxAudioDigital)SegmentInfo).LeftChannel.ToneInfos;
                rightToneInfo   = ((SegmentRxAudioDigital)SegmentInfo).RightChannel.ToneInfos;
                this.Text = SegmentInfo.Name + TitleRxAudio;
                lstLeftCh.Columns[3].HeaderText = UnitLevDbfs;
                lstRightCh.Columns[3].HeaderText = UnitLevDbfs;
                // Digital: level is in dBFS with one decimal while frequency keeps two, so -20
                // displays as "-20.0".
                ResolutionDigNumFreq = 2;
                ResolutionDigNumLevel = 1;
            }

            // Row index intCh runs 0 to 7 while the tone tables are keyed 1 to 8, so every lookup
            // uses intCh + 1.
            for (Int32 intCh = 0; intCh < 8; intCh++)
            {
                ToneInfo leftToneChData = leftToneInfo[intCh + 1];
                ToneInfo rightToneChData = rightToneInfo[intCh + 1];

                // The return value is ignored here; if the stored number's text does not parse,
                // the raw text is kept as the cell value.
                string inputData;
                // toneFrequency
                ComplementDigitNumber(leftToneChData.Frequency.ToString(), out inputData, ResolutionDigNumFreq);
                // FM:toneDeviation Analog:toneLevel
                string inputData2;
                // FM rows show Deviation in column 3, and both audio kinds show ToneLevel there.
                if (SegmentInfo.Name == RX_FM)
                {
                    ComplementDigitNumber(leftToneChData.Deviation.ToString(), out inputData2, ResolutionDigNumLevel);
                }
                else
                {
                    ComplementDigitNumber(leftToneChData.ToneLevel.ToString(), out inputData2, ResolutionDigNumLevel);
                }
                // Rows.Add appends one empty row, which must exist before its cells can be
                // addressed by intCh.
                lstLeftCh.Rows.Add();
                lstLeftCh.Rows[intCh].Cells[LeftCh_Number.Index].Value = (intCh + 1).ToString();
                // The On/Off combo column lists only "Off" and "On", so the tone's text is
                // expected to be one of those.
                lstLeftCh.Rows[intCh].Cells[LeftCh_OnOff.Index].Value = leftToneChData.Tone.ToString();
                lstLeftCh.Rows[intCh].Cells[LeftCh_Frequency.Index].Value = inputData;
                lstLeftCh.Rows[intCh].Cells[LeftCh_LevelDeviation.Index].Value = inputData2;

                // Loaded values get the same tint as edited ones, so an out-of-range stored value
                // shows pink from the start.
                setcellcolor(lstLeftCh, LeftCh_Frequency.Index, intCh, leftToneChData.Frequency);
                // Level is tinted from the reformatted text, not the stored number. For example,
                // analog 0.999 becomes "0.99" with two decimals and is checked as 0.99, which is
                // below 1.
                setcellcolor(lstLeftCh, LeftCh_LevelDeviation.Index, intCh, Double.Parse(inputData2));

                // Same formatting, row fill and tint as for the left channel, applied to the right
                // grid.
                ComplementDigitNumber(rightToneChData.Frequency.ToString(), out inputData, ResolutionDigNumFreq);
                if (SegmentInfo.Name == RX_FM)
                {
                    ComplementDigitNumber(rightToneChData.Deviation.ToString(), out inputData2, ResolutionDigNumLevel);
                }
                else
                {
                    ComplementDigitNumber(rightToneChData.ToneLevel.ToString(), out inputData2, ResolutionDigNumLevel);
                }
                lstRightCh.Rows.Add();
                lstRightCh.Rows[intCh].Cells[RightCh_Number.Index].Value = (intCh + 1).ToString();
                lstRightCh.Rows[intCh].Cells[RightCh_OnOff.Index].Value = rightToneChData.Tone.ToString();
                lstRightCh.Rows[intCh].Cells[RightCh_Frequency.Index].Value = inputData;
                lstRightCh.Rows[intCh].Cells[RightCh_LevelDeviation.Index].Value = inputData2;

                setcellcolor(lstRightCh, RightCh_Frequency.Index, intCh, rightToneChData.Frequency);
                setcellcolor(lstRightCh, RightCh_LevelDeviation.Index, intCh, Double.Parse(inputData2));
            }
        }
        /// <summary>
        /// Btn_Okボタンが押下された時の処理。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Repeats CreateList's choice by segment name, so the rows map back onto the same
            // dictionaries they were loaded from.
            Dictionary<int, ToneInfo> leftToneInfo;
            Dictionary<int, ToneInfo> rightToneInfo;

            if (SegmentInfo.Name == RX_FM)
            {
                // RX-FMセグメント
                leftToneInfo    = ((SegmentRxFm)SegmentInfo).LeftChannel.ToneInfos;
                rightToneInfo   = ((SegmentRxFm)SegmentInfo).RightChannel.ToneInfos;
            }
            else if (SegmentInfo.Name == RX_AUDIO_ANALOG)
            {
                // RX-Audio(Analog)セグメント
                leftToneInfo    = ((SegmentRxAudioAnalog)SegmentInfo).LeftChannel.ToneInfos;
                rightToneInfo   = ((SegmentRxAudioAnalog)SegmentInfo).RightChannel.ToneInfos;
            }
            else
            {
                // RX-Audio(Digital)セグメント
                leftToneInfo    = ((SegmentRxAudioDigital)SegmentInfo).LeftChannel.ToneInfos;
                rightToneInfo   = ((SegmentRxAudioDigital)SegmentInfo).RightChannel.ToneInfos;
            }

            // Cells are read by literal index (1 On/Off, 2 frequency, 3 level or deviation),
            // matching the designer's column order. The ToneInfo objects are changed in place
            // through the dictionary, so the segment holds the edits as soon as this loop ends.
            for (Int32 intCh = 0; intCh < 8; intCh++)
            {
                leftToneInfo[intCh + 1].Tone         = OnOffEx.ToOnOff(lstLeftCh.Rows[intCh].Cells[1].Value.ToString());
                leftToneInfo[intCh + 1].Frequency    = ExString.ToDouble(lstLeftCh.Rows[intCh].Cells[2].Value.ToString());
                // Like the display, FM stores column 3 as Deviation and the audio kinds store it
                // as ToneLevel.
                if (SegmentInfo.Name == RX_FM)
                {
                    leftToneInfo[intCh + 1].Deviation   = ExString.ToDouble(lstLeftCh.Rows[intCh].Cells[3].Value.ToString());
                }
                else
                {
                    leftToneInfo[intCh + 1].ToneLevel   = ExString.ToDouble(lstLeftCh.Rows[intCh].Cells[3].Value.ToString());
                }

                // Right-channel rows are copied the same way from the right grid.
                rightToneInfo[intCh + 1].Tone       = OnOffEx.ToOnOff(lstRightCh.Rows[intCh].Cells[1].Value.ToString());
                rightToneInfo[intCh + 1].Frequency  = ExString.ToDouble(lstRightCh.Rows[intCh].Cells[2].Value.ToString());
                if (SegmentInfo.Name == RX_FM)
                {
                    rightToneInfo[intCh + 1].Deviation  = ExString.ToDouble(lstRightCh.Rows[intCh].Cells[3].Value.ToString());
                }
                else
                {
                    rightToneInfo[intCh + 1].ToneLevel  = ExString.ToDouble(lstRightCh.Rows[intCh].Cells[3].Value.ToString());
                }
            }
            // The form closes only after all sixteen rows have been copied.
            this.Close();
        }

        /// <summary>
        /// Btn_Cancelボタンが押下された時の処理。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel skips the copy, so grid edits are dropped and the segment keeps its earlier
            // values.
            this.Close();
        }

        /// <summary>
        /// Lst_LeftChがEditingControlShowingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstLeftCh_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Both grids share one handler, which tells them apart by the sender.
            this.DataGridViewEditingControlShowing(sender, e);
        }

        /// <summary>
        /// Lst_RightChがEditingControlShowingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstRightCh_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            this.DataGridViewEditingControlShowing(sender, e);
        }

        /// <summary>
        /// Lst_LeftChがCellClickイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstLeftCh_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Click handling is shared so a single click on an On/Off cell opens its list in
            // either grid.
            this.DataGridViewCellClick(sender, e);
        }

        /// <summary>
        /// Lst_RightChがCellClickイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstRightCh_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.DataGridViewCellClick(sender, e);
        }

        /// <summary>
        /// Lst_LeftChがKeyDownイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstLeftCh_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling on the grid itself; the editing text box gets the same handler attached
            // in DataGridViewEditingControlShowing.
            this.DataGridViewKeyDown(sender, e);
        }

        /// <summary>
        /// Lst_RightChがKeyDownイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstRightCh_KeyDown(object sender, KeyEventArgs e)
        {
            this.DataGridViewKeyDown(sender, e);
        }

        /// <summary>
        /// Lst_LeftChがKeyPressイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstLeftCh_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.DataGridViewKeyPress(sender, e);
        }

        /// <summary>
        /// Lst_RightChがKeyPressイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstRightCh_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.DataGridViewKeyPress(sender, e);
        }

        /// <summary>
        /// Lst_LeftChがCellValidatingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstLeftCh_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The shared check compares with the left grid's column indexes, which also fits the
            // right grid because both grids use the same column order.
            this.DataGridViewCellValidating(sender, e);
        }

        /// <summary>
        /// Lst_RightChがCellValidatingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstRightCh_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            this.DataGridViewCellValidating(sender, e);
        }

        /// <summary>
        /// Lst_LeftChがCellParsingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstLeftCh_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            this.DataGridViewCellParsing(sender, e);
        }

        /// <summary>
        /// Lst_RightChがCellParsingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void lstRightCh_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            this.DataGridViewCellParsing(sender, e);
        }

        /// <summary>
        /// Lst_LeftCh、lst_RightChがEditingControlShowingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void DataGridViewEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text columns get a TextBox editing control; the On/Off column gets a combo
            // control and the No. column is read-only.
            if ((e.Control is DataGridViewTextBoxEditingControl))
            {
                // The column test below uses the left grid's column objects; it also holds for the
                // right grid, where Frequency is index 2 and LevelDeviation index 3 as well.
                DataGridView dgv = (DataGridView)sender;
                // The grid reuses one editing control across cells, so handlers are removed before
                // being added. Without that, each edit would attach another copy and every key
                // would be handled several times. Removing a handler that was never attached does
                // nothing.
                DataGridViewTextBoxEditingControl tBox = (DataGridViewTextBoxEditingControl)e.Control;

                // KeyDownイベントハンドラの削除
                tBox.KeyDown -= DataGridViewKeyDown;

                // KeyPressイベントハンドラの削除
                tBox.KeyPress -= DataGridViewKeyPress;

                // Frequency、LevelDeviationセルの場合
                if (dgv.CurrentCell.ColumnIndex == LeftCh_Frequency.Index
                    || dgv.CurrentCell.ColumnIndex == LeftCh_LevelDeviation.Index)
                {
                    

                    // IME状態をオフに設定
                    tBox.ImeMode = ImeMode.Disable;

                    // KeyDownイベントハンドラの追加
                    tBox.KeyDown += DataGridViewKeyDown;

                    // KeyPressイベントハンドラの追加
                    tBox.KeyPress += DataGridViewKeyPress;
                }
            }
        }

        /// <summary>
        /// Lst_LeftCh、lst_RightChがCellClickイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void DataGridViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // ヘッダ部分は除く
            if (e.RowIndex == -1)
            {
                // Header clicks report RowIndex -1 and have no cell to edit.
                return;
            }

            DataGridView dgv = (DataGridView)sender;

            // Colmun OnOffにて有効
            if (e.ColumnIndex == 1 && dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                // BeginEdit creates the combo editing control, and only then can its list drop
                // down. One click therefore enters edit mode and opens the list together.
                dgv.BeginEdit( false );

                // セルの編集用のコントロールを取得
                DataGridViewComboBoxEditingControl cb = dgv.EditingControl as DataGridViewComboBoxEditingControl;

                cb.DroppedDown = true;
            }
        }

        /// <summary>
        /// Lst_LeftCh、lst_RightChがKeyDownイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void DataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V, Ctrl+C and Ctrl+X are matched on the full KeyData including the modifier. In
            // the editing text box JudgeKey is cleared, so the control character carried by the
            // next KeyPress skips the digit filter and the clipboard action goes through. On the
            // grid itself the key press is suppressed.
            if ((e.KeyData == (Keys.V | Keys.Control))
                || (e.KeyData == (Keys.C | Keys.Control))
                || (e.KeyData == (Keys.X | Keys.Control)))
            {
                // TextBoxの場合
                if (sender is TextBox)
                {
                    // 判断処理をしない
                    JudgeKey = false;
                }
                // TextBox以外の場合
                else
                {
                    // イベントを破棄する
                    e.SuppressKeyPress = true;
                }
            }
            else
            {
                // Any other key turns filtering back on for its KeyPress.
                JudgeKey = true;
            }
        }

        /// <summary>
        /// Lst_LeftCh、lst_RightChがKeyPressイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void DataGridViewKeyPress(object sender, KeyPressEventArgs e)
        {
            // TextBoxの場合
            if ((sender is TextBox) && JudgeKey)
            {
                // Filtering applies only in the editing text box; setting Handled drops each
                // character that TextUtil.IsNotDigit reports. Pasted text is not filtered here, so
                // the value is parsed again on validation.
                e.Handled = TextUtil.IsNotDigit(e.KeyChar);
            }

            // Resetting after every KeyPress limits a clipboard exemption to the one key press
            // that follows the shortcut.
            JudgeKey = true;
        }

        /// <summary>
        /// Lst_LeftCh、lst_RightChがCellValidatingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void DataGridViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cells that were not edited are neither rechecked nor tinted.
            if (!((DataGridView)sender).IsCurrentCellDirty)
            {
                return;
            }

            DataGridView dgv = (DataGridView)sender;

            //Frequency or LevelDeviationの場合
            if (e.ColumnIndex == LeftCh_Frequency.Index
                    || e.ColumnIndex == LeftCh_LevelDeviation.Index)
            {
                // A failed TryParse leaves resultDouble at 0.
                double resultDouble;

                // Empty text is rejected: CancelEdit puts back the cell's earlier value and
                // e.Cancel keeps focus on the cell, so a value cannot be cleared. Return skips the
                // tint.
                if (e.FormattedValue.ToString() == "")
                {
                    dgv.CancelEdit();
                    e.Cancel = true;
                    return;
                }

                // Text that is not a number is rejected the same way, but execution goes on to the
                // tint with resultDouble at 0. The cell is then coloured as if it held 0; in an FM
                // frequency cell, 0 is below 20 and turns pink.
                if (!double.TryParse(e.FormattedValue.ToString(), out resultDouble))
                {
                    // 編集処理をキャンセル
                    dgv.CancelEdit();
                    // 入力された値を無効にし、フォーカスを移動させない
                    e.Cancel = true;
                }

                // A valid number is tinted by its parsed value; for example, "40000.5" in an FM
                // frequency cell is above 40000 and turns pink.
                setcellcolor( dgv, e.ColumnIndex, e.RowIndex, resultDouble);
            }
            
        }

        /// <summary>
        /// Tints one cell by range: the frequency column uses isInvalidFrequency, the
        /// level/deviation column uses isInValidRange, and any other column is set white. Matching
        /// against the left grid's indexes serves both grids. The per-cell Style.BackColor
        /// overrides the grid's default cell style, so the tint stays until the cell is checked
        /// again.
        /// </summary>
        private void setcellcolor( DataGridView dgv, int col, int row, double value ){
            bool isNG = false;

            if( col == LeftCh_Frequency.Index ){
                isNG = isInvalidFrequency( value );
            }
            else if( col == LeftCh_LevelDeviation.Index ){
                isNG = isInValidRange( value );
            }

            if( isNG ){
                dgv[col, row].Style.BackColor = Color.FromArgb( 0xED, 0x93, 0x93 );
            }
            else{
                dgv[col, row].Style.BackColor = Color.FromArgb( 0xFF, 0xFF, 0xFF );
            }
        }
            


        /// <summary>
        /// Frequency limits depend on the segment: FM 20 to 40000 Hz, analog 20 to 20000 Hz, and
        /// digital by sampling rate. Returns true when val lies outside the inclusive bounds.
        /// </summary>
        private bool isInvalidFrequency(double val)
        {
            // SegmentInfoに応じたFreqの最大値、最小値の設定
            double minFreq = double.NaN, maxFreq = double.NaN;
            if (SegmentInfo.Name.Equals(RX_FM))
            {
                // FM
                minFreq = AnalogFrequencyMin;
                // FM takes the analog minimum, which has the same value (20) as FmFrequencyMin.
                maxFreq = FmFrequencyMax;
            }
            else if (SegmentInfo.Name.Equals(RX_AUDIO_ANALOG))
            {
                // analog
                minFreq = AnalogFrequencyMin;
                maxFreq = AnalogFrequencyMax;
            }
            else
            {
                // digital
                var rxaudiosegment = SegmentInfo as SegmentRxAudioDigital;
                // If the segment is not a SegmentRxAudioDigital, both limits stay NaN. Every
                // comparison with NaN is false, so no value is reported invalid.
                if (rxaudiosegment != null)
                {
                    // SamplingRate is compared with the exact values 44.1, 48 and 32, and any
                    // other rate gets the 7000 Hz ceiling. For example, at 32, 15000 Hz exceeds
                    // 14000 and is flagged.
                    if (rxaudiosegment.SamplingRate == 44.1 || rxaudiosegment.SamplingRate == 48)
                    {
                        minFreq = DigitalFrequencyMin44;
                        maxFreq = DigitalFrequencyMax44;
                    }
                    else if (rxaudiosegment.SamplingRate == 32)
                    {
                        minFreq = DigitalFrequencyMin32;
                        maxFreq = DigitalFrequencyMax32;
                    }
                    else
                    {
                        minFreq = DigitalFrequencyMin16;
                        maxFreq = DigitalFrequencyMax16;
                    }
                }
            }
            // Bounds are inclusive: for analog, 20 and 20000 pass while 19.99 fails.
            return val < minFreq || maxFreq < val;
        }

        /// <summary>
        /// Level/deviation limits depend on the segment: FM deviation 0 to 100000 Hz, analog level
        /// 1 to 5000 mVp, digital level -40 to 0 dBFS. For example, -45 dBFS is below -40 and 0.5
        /// mVp is below 1, so both are flagged.
        /// </summary>
        private bool isInValidRange(double val)
        {
            // SegmentInfoに応じたLevel/Deviationの最大値、最小値の設定
            double minFreq = double.NaN, maxFreq = double.NaN;
            if (SegmentInfo.Name.Equals(RX_FM))
            {
                minFreq = DeviationFrequencyMin;
                maxFreq = DeviationFrequencyMax;
            }
            else if (SegmentInfo.Name.Equals(RX_AUDIO_ANALOG))
            {
                minFreq = LevelmVpMin;
                maxFreq = LevelmVpMax;
            }
            else
            {
                // digital
                minFreq = LeveldBFSMin;
                maxFreq = LeveldBFSMax;
            }
            return val < minFreq || maxFreq < val;
        }

        /// <summary>
        /// Lst_LeftCh、lst_RightChがCellParsingイベントを発生したとき呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント情報</param>
        private void DataGridViewCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Only edited cells are reformatted.
            if (!((DataGridView)sender).IsCurrentCellDirty)
            {
                return;
            }

            //Frequency or LevelDeviationの場合
            if (e.ColumnIndex == LeftCh_Frequency.Index
                    || e.ColumnIndex == LeftCh_LevelDeviation.Index)
            {
                string inputData;
                // The default of 0 is never used, since the enclosing test admits only these two
                // columns.
                int digNum = 0;
                // The digit count comes from the per-segment settings stored by CreateList, so a
                // column has the same format in both grids and matches how it was first loaded.
                if (e.ColumnIndex == LeftCh_Frequency.Index)
                {
                    digNum = ResolutionDigNumFreq;
                }
                else if (e.ColumnIndex == LeftCh_LevelDeviation.Index)
                {
                    digNum = ResolutionDigNumLevel;
                }
                // When the text parses, the formatted string becomes the cell value and
                // ParsingApplied stops the grid's default parsing. Otherwise the value is left to
                // the grid's own handling.
                if (ComplementDigitNumber(e.Value.ToString(), out inputData, digNum))
                {
                    e.Value = inputData;
                    e.ParsingApplied = true;
                }
            }
        }

        /// <summary>
        /// 入力値を小数点桁数分に補正します。
        /// </summary>
        /// <param name="beforeData">修正前の値</param>
        /// <param name="afterData">修正後の値</param>
        /// <param name="digNum">小数点以下の桁数</param>
        /// <returns>変更があったかどうか</returns>
        private bool ComplementDigitNumber(string beforeData, out string afterData, int digNum)
        {
            // Stays true unless parsing fails, so the result only says whether the text was a
            // number.
            bool ret = true;
            afterData = beforeData;

            double resultDouble;
            if (double.TryParse(beforeData, out resultDouble))
            {
                // Going through double normalises the text first: "007.5" becomes "7.5" and "1e3"
                // becomes "1000".
                afterData = resultDouble.ToString();
            }
            else
            {
                return false;
            }
            // 小数点以下の桁数が指定桁数と異なる場合は、補正する
            if (afterData.Contains("."))
            {
                int len = afterData.Length;
                int pos = afterData.IndexOf(".");
                // dig counts the characters after the point: "12.345" gives len 6, pos 2, dig 3.
                int dig = len - (pos + 1);

                if (dig != digNum)
                {
                    if (dig > digNum)
                    {
                        // Extra digits are cut, not rounded. With digNum 2, "12.345" becomes
                        // "12.34" because Remove keeps pos + 1 + 2 = 5 characters.
                        afterData = afterData.Remove(pos + 1 + digNum);
                    }
                    else
                    {
                        // Only one zero is appended, which covers the shortfall that occurs with
                        // these settings (one digit where two are wanted): "12.5" becomes "12.50".
                        afterData = afterData + "0";
                    }
                }
            }
            else if (digNum == 1)
            {
                // Whole numbers gain the decimals: "20" becomes "20.0" for one digit or "20.00"
                // for two. Any other digNum leaves the text unchanged.
                afterData = afterData + ".0";
            }
            else if (digNum == 2)
            {
                afterData = afterData + ".00";
            }

            return ret;
        }

        /// <summary>Frequency数値表示小数点以下の桁数</summary>
        private int ResolutionDigNumFreq;
        /// <summary>Level/Deviation数値表示小数点以下の桁数</summary>
        private int ResolutionDigNumLevel;
    }
}
