/*
 * Runs a single analysis pass: it starts single play, marks the instrument as measuring, applies
 * the panel settings and, when they apply, redraws the graph and fundamentals with Apply disabled,
 * then stops play. Timeouts fall back to the stop-play command, and other errors disable capture
 * and are shown and logged.
 */
using System;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command {
    /// <summary>
    /// 1度だけ解析を行うコマンド
    /// </summary>
    class PlayOnceCommand : BaseCaptureCommand {
        /// <summary>
        /// 1度だけ解析を行うコマンドを初期化する
        /// </summary>
        /// <param name="captureSystem">キャプチャの共通動作を定義したクラスのインスタンス</param>
        public PlayOnceCommand(CaptureSystem captureSystem)
            : base(captureSystem) {
        }

        /// <summary>
        /// キャプチャを行う
        /// </summary>
        /// <param name="parameter"></param>
        public override void Execute(object parameter) {
            // Play starts outside the try block, so an exception thrown here is not caught by the
            // handlers below.
            this.CaptureSystem.PlaySystemOnce();

            try {
                //Triggerを見る必要はないので、計測中であるとする
                VisaMain.IsMeasuring = true;

                //設定を反映する
                bool ret = this.CaptureSystem.Panel.ApplySettings();

                //現在の設定を反映できない場合は再描画しない
                if (ret) {
                    // Apply is disabled during drawing, and if a drawing call throws, only the
                    // timeout handler turns it back on.
                    this.CaptureSystem.Panel.SetApplyEnable(false);

                    //計測中である旨(Measuring...)を描画する
                    this.CaptureSystem.Panel.DrawMeasuringMessage();

                    //グラフ、Fundamentalを描画する
                    this.CaptureSystem.Panel.DrawGraphAndFundametal();
                    this.CaptureSystem.Panel.SetApplyEnable(true);
                }

                // Reached whether or not the settings applied, but skipped when any call above
                // throws.
                this.CaptureSystem.StopSystemPlay();
            } catch (CvVisaTimeoutException) {
                //機器の応答がない場合は、機器の状態を取得できないため次回操作無効にして処理を継続する
                this.CaptureSystem.StopPlayCommand.Execute(parameter);
                this.CaptureSystem.Panel.SetApplyEnable(true);

            } catch (Exception exception) {
                //キャプチャボタンを押下した際、PlayCommand内の処理でエラーが発生した場合はキャプチャ、PlayボタンをDisableに変更する
                this.CaptureSystem.DisableCaptureButton();

                ErrMsgBox.Show(exception.Message);

                // The log entry joins the message and the stack trace with a newline.
                string msg = String.Format("{0}\n{1}",
                    exception.Message,
                    exception.StackTrace);

                CvLog.ErrorLog(msg);

            }
        }

    }
}
