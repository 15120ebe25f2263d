/*
 * Dialog that lets the user tick any set of twelve output ports and turns the choice into a
 * comma-led string such as ",PORT1,PORT3", or ",OFF" when nothing is ticked. The caller may set
 * the public checkboxN flags or call Set_OutputPort before showing it. Load copies the flags into
 * the boxes. Each CheckedChanged handler copies its box back into its flag and updates whether Set
 * is enabled. Set builds the string and closes the form. The caller then reads the result with
 * Get_OutputPort and the flags with Save_Checkboxes.
 */
using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// frmBroadcastを表現するクラス
    /// </summary>
    public partial class frmBroadcast : Form
    {

        /// <summary>
        /// Backing field for FormBroadcastInstance; it is public as well, so code may read or write
        /// it without going through the property.
        /// </summary>
        public static frmBroadcast _frmBroadcast;

        /// <summary>
        /// Static slot for a dialog instance; FormClosing sets it to null, so a closed form is not
        /// kept here.
        /// </summary>
        public static frmBroadcast FormBroadcastInstance
        {
            set { _frmBroadcast=value; }
            get { return _frmBroadcast; }
        }

        public static string FormPacketOutputPort;

        /// <summary>
        /// One flag per port check box: they seed the boxes in Load and the CheckedChanged handlers
        /// keep them equal to the boxes afterwards, so they outlive the form being closed and are
        /// what Save_Checkboxes hands back.
        /// </summary>
        public bool checkbox1 = false;
        public bool checkbox2 = false;
        public bool checkbox3 = false;
        public bool checkbox4 = false;
        public bool checkbox5 = false;
        public bool checkbox6 = false;
        public bool checkbox7 = false;
        public bool checkbox8 = false;
        public bool checkbox9 = false;
        public bool checkbox10 = false;
        public bool checkbox11 = false;
        /// <summary>
        /// The flags stop at twelve, one for each check box the designer creates.
        /// </summary>
        public bool checkbox12 = false;
        

        /// <summary>
        /// エラーメッセージのタイトル
        /// </summary>
        public string ErrorMsgTitle = "";

        /// <summary>
        /// 出力ポートのセットコマンド
        /// </summary>
        string outputport = ",OFF";

        /// <summary>
        /// frmBroadcastのコンストラクタ。
        /// </summary>
        public frmBroadcast()
        {
            // Builds the controls and wires Load, FormClosing, the Set and Clear clicks and the
            // twelve CheckedChanged handlers; every box starts unticked.
            InitializeComponent();
        }

        /// <summary>
        /// frmBroadcast_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmBroadcast_Load(object sender, EventArgs e)
        {
            // Set starts enabled, and assigning false to an unticked box below raises no
            // CheckedChanged, so with all twelve flags false Set stays enabled and a click on it
            // yields ",OFF".
            btnSet.Enabled = true;

            // Each assignment that really changes a box fires its handler, which writes the same
            // value back to its flag and enables Set; e.g. checkbox3 true ticks Port 3 and Set
            // stays enabled.
            checkBox_port1.Checked = checkbox1;
            checkBox_port2.Checked = checkbox2;
            checkBox_port3.Checked = checkbox3;
            checkBox_port4.Checked = checkbox4;
            checkBox_port5.Checked = checkbox5;
            checkBox_port6.Checked = checkbox6;
            checkBox_port7.Checked = checkbox7;
            checkBox_port8.Checked = checkbox8;
            checkBox_port9.Checked = checkbox9;
            checkBox_port10.Checked = checkbox10;
            checkBox_port11.Checked = checkbox11;
            // After this line every box matches its flag.
            checkBox_port12.Checked = checkbox12;


            // SCPIのみをサポート
            VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;

        }

        /// <summary>
        /// frmBroadcast_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmBroadcast_FormClosing(object sender, FormClosingEventArgs e)
        {
            // フォームを閉じる場合はnullを設定
            FormBroadcastInstance = null;
        }

        /// <summary>
        /// btnSet_Click
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void btnSet_Click(object sender, EventArgs e)
        {
            // Appends one ",PORTn" piece per ticked box in ascending port order, whatever order
            // they were ticked in; e.g. Ports 10, 2 and 1 ticked give ",PORT1,PORT2,PORT10".
            outputport =
                (checkBox_port1.Checked ? ",PORT1" : "") +
                (checkBox_port2.Checked ? ",PORT2" : "") +
                (checkBox_port3.Checked ? ",PORT3" : "") +
                (checkBox_port4.Checked ? ",PORT4" : "") +
                (checkBox_port5.Checked ? ",PORT5" : "") +
                (checkBox_port6.Checked ? ",PORT6" : "") +
                (checkBox_port7.Checked ? ",PORT7" : "") +
                (checkBox_port8.Checked ? ",PORT8" : "") + 
                (checkBox_port9.Checked ?  ",PORT9" : "") + 
                (checkBox_port10.Checked ? ",PORT10" : "") + 
                (checkBox_port11.Checked ? ",PORT11" : "") + 
                (checkBox_port12.Checked ? ",PORT12" : "");

            // With nothing ticked the concatenation above is empty; this is reachable because Set
            // can still be enabled after a load with every flag false.
            if ((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // This is also the field's starting value, so an empty selection reads back the
                // same as a dialog on which Set was never clicked and Set_OutputPort never called.
                outputport = ",OFF";
            }

            // Closing raises FormClosing, which clears FormBroadcastInstance; outputport and the
            // flags stay on this object for Get_OutputPort and Save_Checkboxes afterwards.
            Close();

        }
        /// <summary>
        /// btnClear_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Unticking a ticked box fires its handler, which clears its flag; the last ticked box
            // to be cleared finds all the others clear and disables Set. Boxes already clear raise
            // no event, so if none was ticked Set keeps its current state.
            checkBox_port1.Checked = false;
            checkBox_port2.Checked = false;
            checkBox_port3.Checked = false;
            checkBox_port4.Checked = false;
            checkBox_port5.Checked = false;
            checkBox_port6.Checked = false;
            checkBox_port7.Checked = false;
            checkBox_port8.Checked = false;
            checkBox_port9.Checked = false;
            checkBox_port10.Checked = false;
            checkBox_port11.Checked = false;
            checkBox_port12.Checked = false;
        }

        /// <summary>
        /// port_1_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port1_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is updated before the Set check, so it matches the box even when Set's
            // state is left alone.
            checkbox1 = checkBox_port1.Checked;

            // Ticking this box enables Set; unticking it disables Set only when the other eleven
            // are clear as well, otherwise Set keeps its state.
            if (checkbox1)
            {
                btnSet.Enabled = true;
            }
            else if ((!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Reached only when this box was just unticked and no other box is ticked, which
                // keeps Set from submitting an empty choice from the boxes.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_2_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port2_CheckedChanged(object sender, EventArgs e)
        {
            // Same order as Port 1: flag first, then Set's state.
            checkbox2 = checkBox_port2.Checked;

            if (checkbox2)
            {
                btnSet.Enabled = true;
            }
            else if ((!checkBox_port1.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // E.g. Ports 2 and 5 ticked, then Port 2 unticked: Port 5 is still ticked, so this
                // line is skipped and Set stays enabled.
                btnSet.Enabled = false;
            }

        }

        /// <summary>
        /// port_3_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port3_CheckedChanged(object sender, EventArgs e)
        {
            // Port 3's flag follows its box on every change, including changes made by Load and
            // Clear.
            checkbox3 = checkBox_port3.Checked;

            if (checkbox3)
            {
                btnSet.Enabled = true;
            }
            else if ((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Set goes off only when Port 3 was the last ticked box.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_4_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port4_CheckedChanged(object sender, EventArgs e)
        {
            // Port 4 mirrors into checkbox4, which Save_Checkboxes later reports as port4.
            checkbox4 = checkBox_port4.Checked;
            if (checkbox4)
            {
                btnSet.Enabled = true;
            }
            else if ((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Reached when Port 4 was unticked and all other eleven boxes are clear.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_5_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port5_CheckedChanged(object sender, EventArgs e)
        {
            // Port 5 keeps the same flag-then-Set order as the other handlers.
            checkbox5 = checkBox_port5.Checked;
            if (checkbox5)
            {
                btnSet.Enabled = true;
            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // E.g. only Port 5 ticked and then unticked: every other box is clear, so Set is
                // disabled here.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_6_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port6_CheckedChanged(object sender, EventArgs e)
        {
            // Port 6's flag is written before the Set check.
            checkbox6 = checkBox_port6.Checked;
            if (checkbox6)
            {
                btnSet.Enabled = true;
            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // With any other box still ticked this line is skipped and Set stays enabled.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_7_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port7_CheckedChanged(object sender, EventArgs e)
        {
            // Port 7 mirrors into checkbox7.
            checkbox7 = checkBox_port7.Checked;
            if (checkbox7)
            {
                btnSet.Enabled = true;
            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Reached only when no box at all remains ticked.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_8_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port8_CheckedChanged(object sender, EventArgs e)
        {
            // Port 8 mirrors into checkbox8.
            checkbox8 = checkBox_port8.Checked;
            if (checkbox8)
            {
                btnSet.Enabled = true;
            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Set goes off when Port 8 was the last ticked box.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_9_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port9_CheckedChanged(object sender, EventArgs e)
        {
            // Port 9 mirrors into checkbox9.
            checkbox9 = checkBox_port9.Checked;
            if (checkbox9)
            {
                btnSet.Enabled = true;

            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Reached when Port 9 was unticked and the other eleven boxes are clear.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_10_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port10_CheckedChanged(object sender, EventArgs e)
        {
            // Port 10 mirrors into checkbox10.
            checkbox10 = checkBox_port10.Checked;
            if (checkbox10)
            {
                btnSet.Enabled = true;

            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port11.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Set goes off only when no box is left ticked.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_11_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port11_CheckedChanged(object sender, EventArgs e)
        {
            // Port 11 mirrors into checkbox11.
            checkbox11 = checkBox_port11.Checked;
            if (checkbox11)
            {
                btnSet.Enabled = true;

            }
            else if((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port12.Checked))
            {
                // Reached when Port 11 was the last ticked box.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// port_12_CheckedChanged
        /// </summary>
        /// <param name="sender">object 型のパラメータ</param>
        /// <param name="e">EventArgs 型のパラメータ</param>
        private void port12_CheckedChanged(object sender, EventArgs e)
        {
            // Port 12 mirrors into checkbox12; its condition below lists Ports 1 to 11.
            checkbox12 = checkBox_port12.Checked;
            if (checkbox12)
            {
                btnSet.Enabled = true;

            }
            else if ((!checkBox_port1.Checked) &&
                (!checkBox_port2.Checked) &&
                (!checkBox_port3.Checked) &&
                (!checkBox_port4.Checked) &&
                (!checkBox_port5.Checked) &&
                (!checkBox_port6.Checked) &&
                (!checkBox_port7.Checked) &&
                (!checkBox_port8.Checked) &&
                (!checkBox_port9.Checked) &&
                (!checkBox_port10.Checked) &&
                (!checkBox_port11.Checked))
            {
                // Set goes off when unticking Port 12 leaves every box clear.
                btnSet.Enabled = false;
            }
        }

        /// <summary>
        /// 出力ポートのセットコマンドを格納するprivate変数を取得する。
        /// </summary>
        /// <param name="cmd">出力ポートの選択コマンド</param>
        public void Get_OutputPort(out string cmd)
        {
            // Returns the last string built by btnSet_Click or given to Set_OutputPort, or ",OFF"
            // if neither has run; it does not read the boxes, so it still works after the form is
            // closed.
            cmd = this.outputport;
        }

        /// <summary>
        /// 出力ポートの選択コマンドをprivate変数に設定する。
        /// </summary>
        /// <param name="cmd">出力ポートの選択コマンド</param>
        public void Set_OutputPort(ref string cmd)
        {
            // Stores the string as given, without checking its form and without ticking any box;
            // cmd itself is left unchanged, and a later Set click overwrites the stored value from
            // the boxes.
            this.outputport = cmd;
        }

        /// <summary>
        /// Copies out the twelve flags. These follow the boxes, while outputport may have come from
        /// Set_OutputPort, so the two can disagree.
        /// </summary>
        public void Save_Checkboxes(out bool port1, out bool port2, out bool port3
                                   , out bool port4, out bool port5, out bool port6
                                   , out bool port7, out bool port8, out bool port9
                                   , out bool port10, out bool port11, out bool port12)
        {
            port1 = checkbox1;
            port2 = checkbox2;
            port3 = checkbox3;
            port4 = checkbox4;
            port5 = checkbox5;
            port6 = checkbox6;
            port7 = checkbox7;
            port8 = checkbox8;
            port9 = checkbox9;
            port10 = checkbox10;
            port11 = checkbox11;
            port12 = checkbox12;
        }
    }
}
