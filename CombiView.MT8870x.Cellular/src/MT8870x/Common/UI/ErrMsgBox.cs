/*
 * Shows error message boxes whose caption is shared by all calls. The caption is held in a static
 * field that starts from AppletConf.MbCaption and can be replaced through Caption. Show opens a
 * plain modal box. ShowPriority gives the box an invisible topmost owner form so the box appears
 * in front.
 */
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ErrMsgBox
    {
        /// <summary>
        /// The caption is read once, when the type is first used. A later assignment through
        /// Caption applies to every Show and ShowPriority call after it.
        /// </summary>
        private static string _caption = AppletConf.MbCaption;

        // property
        public static string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public static void Show(string msg)
        {
            MessageBox.Show(msg, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        ///     Windows7でプログラム起動時にMessageBoxが呼び出されると
        ///     先にmain formのWindowことBringToFront() & Show()をやって見ても
        ///     MessageBoxが表示されずに背面にメッセージボックスが隠れてしまう。
        ///     ・Opacityを0にしたダミーメッセージを作る
        ///     ・ダミーメッセージにWindowownerをつけメッセージボックスを呼び出す。
        ///     ・その際Focus()をしておく。
        /// </summary>
        public static DialogResult ShowPriority(string msg)
        {
            System.Windows.Forms.Form dummyForm = new System.Windows.Forms.Form();
            dummyForm.Opacity = 0;
            dummyForm.Show();
            dummyForm.Focus();
            dummyForm.BringToFront();
            // TopMost is set before the modal call so the owner, and the box with it, stays above
            // other windows while the box is open.
            dummyForm.TopMost = true;

            //通常のメッセージボックス
            DialogResult ret = MessageBox.Show(dummyForm, msg, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            // The dummy form is disposed only after the modal box has returned.
            dummyForm.Dispose();

            return ret;
        }
    }
}
