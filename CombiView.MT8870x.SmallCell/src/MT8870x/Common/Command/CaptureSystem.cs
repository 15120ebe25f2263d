/*
 * Tracks which capture commands (play once, play continuously, stop) may run and announces each
 * change to listeners through PropertyChanged. The constructor builds the three commands around
 * this instance and enables both play commands. A play call then disables both play commands and
 * enables stop, and StopSystemPlay reverses that and clears VisaMain.IsMeasuring.
 * DisableCaptureButton turns all three off, stops the continuous timer when one is set and
 * disables the panel's apply action. Listeners tell the states apart by the ENABLE and DISABLE
 * strings, which are used as property names rather than naming real properties.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Common.Capture;
using Rendalor.SELNOVAN.CombiView.Common.DataCapture;
using Rendalor.SELNOVAN.CombiView.Controls;
using Rendalor.SELNOVAN.CombiView.Framework.Command;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.Model.DataCapture;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{ 
    public class CaptureSystem
        : ICaptureControl, ICombiViewPanel, ITriggerIndicator, System.ComponentModel.INotifyPropertyChanged
    {
        public System.Windows.Input.ICommand PlayContinuousCommand { get { return playContinuous; } }
        public System.Windows.Input.ICommand PlayOnceCommand { get { return playOnce; } }
        public System.Windows.Input.ICommand StopPlayCommand { get { return stopPlay; } }
        /// <summary>
        /// No configuration command exists here; this always returns null.
        /// </summary>
        public System.Windows.Input.ICommand CaptureConfigurationCommand { get { return null; } }
        /// <summary>
        /// Until this runs the three command fields are null. Calling it again replaces the command
        /// objects, so flags set on the earlier ones do not carry over.
        /// </summary>
        public void CreateICommandBindings()
        {
            playContinuous = new PlayContinuousCommand(this);
            playOnce = new PlayOnceCommand(this);
            stopPlay = new StopPlayCommand(this);
        }

        /// <summary>
        /// Panel
        /// </summary>
        public BasePanel Panel;
        #region
        private BaseCaptureCommand playContinuous;
        private BaseCaptureCommand playOnce;
        private BaseCaptureCommand stopPlay;

        /// <summary>
        /// 連続測定用タイマー
        /// </summary>
        public DispatcherTimer PlayContinuousTimer { get; set; }

        /// <summary>
        /// Passed as the property name in PropertyChangedEventArgs. The class has no property with
        /// this name, so listeners have to compare the string itself.
        /// </summary>
        public const string ENABLE = "EnableCaptureButton";
        public const string DISABLE = "DisableCaptureButton";
        #endregion

        /// <summary>
        /// プロパティコンストラクタ
        /// </summary>
        /// <param name="panel"></param>
        public CaptureSystem(BasePanel panel) 
        {
            Panel = panel;

            // Has to come before the next lines, which would throw NullReferenceException on the
            // still-null command fields.
            CreateICommandBindings();

            playContinuous.CanExecuteCommand = true;
            playOnce.CanExecuteCommand = true;
            // These are the only assignments of the two fields, so IsWaiting is always false and
            // TriggerType is always Free afterwards.
            _triggerType = TriggerType.Free;
            _isWaiting = false;
        }

        /// <summary>
        /// 測定を開始するイベント
        /// </summary>
        internal void PlaySystemOnce()
        {
            // Starting once and starting continuously have the same effect here: stop becomes the
            // only enabled command.
            playOnce.CanExecuteCommand = false;
            playContinuous.CanExecuteCommand = false;
            stopPlay.CanExecuteCommand = true;
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(CaptureSystem.DISABLE));
        }

        /// <summary>
        /// 測定を開始するイベント
        /// </summary>
        internal void PlaySystemContinuous()
        {
            playOnce.CanExecuteCommand = false;
            playContinuous.CanExecuteCommand = false;
            stopPlay.CanExecuteCommand = true;
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(CaptureSystem.DISABLE));
        }

        /// <summary>
        /// 測定を停止するイベント
        /// </summary>
        internal void StopSystemPlay()
        {
            playOnce.CanExecuteCommand = true;
            playContinuous.CanExecuteCommand = true;
            stopPlay.CanExecuteCommand = false;

            // Cleared here so the measuring flag shared through VisaMain matches the stopped
            // state.
            VisaMain.IsMeasuring = false;
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(CaptureSystem.ENABLE));
        }

        /// <summary>
        /// キャプチャ実行ボタンを無効にする処理
        /// </summary>
        public void DisableCaptureButton()
        {
            // The timer property may never have been set. Stopping it keeps a continuous run from
            // ticking after the buttons are off.
            if (PlayContinuousTimer != null)
            {
                PlayContinuousTimer.Stop();
            }
            playOnce.CanExecuteCommand = false;
            playContinuous.CanExecuteCommand = false;
            // Unlike StopSystemPlay, stop is also turned off, so no command is enabled until the
            // play flags are set again, and CanStopPlay reads false.
            stopPlay.CanExecuteCommand = false;

            Panel.SetApplyEnable(false);

            VisaMain.IsMeasuring = false;

            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(CaptureSystem.ENABLE));
        }

        /// <summary>
        /// Given the flag changes in this class, this is true only between a play call and the next
        /// StopSystemPlay or DisableCaptureButton.
        /// </summary>
        public bool CanStopPlay { get { return stopPlay.CanExecuteCommand; } }
        public void HostingPanelReference(Panel hostingPanel)
        {
        }

        #region ICaptureControl

        #region ICombiViewPanel

        /// <summary>
        /// Starting with an empty handler keeps the event non-null. The direct PropertyChanged(...)
        /// calls above therefore need no null check, even when nothing has subscribed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (System.Object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs) => { };
        #endregion // ICombiViewPanel

        /// <summary>
        /// 待機中
        /// </summary>
        bool _isWaiting;
        public bool IsWaiting
        {
            get { return _isWaiting; }
        }

        TriggerType _triggerType;
        public TriggerType TriggerType
        {
            get { return _triggerType; }
        }

#endregion // ICaptureControl
    }
}
