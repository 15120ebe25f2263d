/*
 * Adds a capture-system reference to the base panel. Derived panels read it through the protected
 * field once SetCaptureSystem has stored it.
 */
using System.Windows.Controls;
using Visa32Sharp;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Graph;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Ssx;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.Tests.MT8870;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// BasePanelクラス
    /// 
    /// BasePanelNoCaptureの継承を使って、キャプチャー情報を含めるようにしたクラス
    /// 
    /// アプレットクラスの派生元
    /// </summary>
    public class BasePanel : BasePanelNoCapture
    {
        /// <summary>
        /// This stays null until SetCaptureSystem is called. The constructor never sets it, so
        /// derived code must not rely on it during construction.
        /// </summary>
        protected CaptureSystem captureSystem;

        /// <summary>
        /// コンストラク
        /// </summary>
        /// <param name="panelName">パネル名</param>
        public BasePanel(string panelName)
            : base(panelName)
        {
        }

        /// <summary>
        /// キャプチャー情報設定アクセサ
        /// </summary>
        /// <param name="cs"></param>
        public void SetCaptureSystem(CaptureSystem cs)
        {
            // Replaces any earlier reference. A later call swaps the capture system seen by every
            // subsequent use of the field.
            captureSystem = cs;
        }
    }
}
