/*
 * Hosts the applet window for the capture system. The constructor builds a CaptureSystem from the
 * panel, gives the panel that object and its DisableCaptureButton action, and listens to its
 * property changes to switch the menu items on or off. A two-part status bar shows a status string
 * and a measured time in seconds. On disposal the static IsApplet flag is cleared, playback is
 * stopped through the capture control's StopPlayCommand, and each analysis settings object is
 * disposed.
 */
using System;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class AppletViewer : BaseAppletViewer
    {
        /// <summary>
        /// 初期化中であることがわかるフラグ。アプレットがアクティブになると必ず初期化前に呼ばれるメソッドの役割を持つ
        /// </summary>
        public static bool IsApplet
        {
            get { return _IsApplet; }
            set { _IsApplet = value; }
        }

        /// <summary>
        /// Static, so every AppletViewer shares one value; it starts true, and only Dispose here
        /// sets it to false.
        /// </summary>
        private static bool _IsApplet = true;

        /// <summary>
        /// ステータスバーを初期化する
        /// </summary>
        protected override void _InitStatusBar()
        {
            // The two items split the bar 0.2 to 0.8, because the time item takes whatever weight
            // the status item leaves.
            var statusText = new AppletStatusBarItem("status") { Weight = 0.2};
            var timeText = new AppletStatusBarItem("time") { Weight = 1.0 - statusText.Weight};
            
            base.StatusBar.Add(statusText);
            base.StatusBar.Add(timeText);

            // Passing 0.0 takes the non-negative branch, so the time item starts out showing
            // 0.000.
            _DrawStatusBar(string.Empty, 0.0); // 初期表示
            
        }

        /// <summary>
        /// ステータスバーを描画する
        /// </summary>
        /// <param name="status"></param>
        protected override void _DrawStatusBar(string status, double totalMilliseconds)
        {

            base.StatusBar["status"].Text = string.Format("Status:{0}", status);
            // A negative time leaves the time text unchanged; 1500 ms, for example, is shown as
            // 1.500.
            if (0.0 <= totalMilliseconds)
            {
                base.StatusBar["time"].Text = string.Format("Fundamental Measurement Time[s]:{0:F3}", (totalMilliseconds / 1000.0));
            }
            // Applet viewerの場合は、GUI反映が遅い
            if (0.0 > totalMilliseconds)
            {
                // Pending window messages are pumped only for a negative time, so the new status
                // text is painted at once.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is cleared before disposing, then playback is stopped through the capture
            // control, and the panel is disposed on this (the window's) thread so it can close
            // the windows it opened.
            AppletViewer.IsApplet = false; // ウィンドウが破棄されるときにfalseにして終了する。
            base.Dispose(disposing);
            this.CaptureControl.StopPlayCommand.Execute(null); //Dispose契機でplay停止
            // Runs after playback has been stopped and disposes each analysis settings object in
            // the viewer's collection.
            foreach (IAnalysisSettings settings in this.AnalysisSettingsCollection)
            {
                settings.Dispose();
            }
        }

        private CaptureSystem _CaptureControl;
        override public ICaptureControl CaptureControl
        {
            get { return _CaptureControl; }
        }

        public AppletViewer(
            Identity id,
            BasePanel panel,
            BaseAppletNodeInformation parentAppletInfo)
            : base(id, panel, parentAppletInfo)
        {
            _CaptureControl = new CaptureSystem(panel);
            _CaptureControl.PropertyChanged += _CaptureControl_PropertyChanged;
            panel.SetCaptureSystem(CaptureControl as CaptureSystem);
            panel.SetDisableButtonsAction((CaptureControl as CaptureSystem).DisableCaptureButton);

        }

        void _CaptureControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the EnableCaptureButton notification turns the menu items on; a change to any
            // other property turns them off.
            if (e.PropertyName.Equals("EnableCaptureButton"))
            {
                this._EnableMenuItems(true);
            }
            else
            {
                this._EnableMenuItems(false);
            }
        }
    }

}
