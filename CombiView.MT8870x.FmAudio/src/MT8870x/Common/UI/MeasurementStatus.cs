/*
 * Turns the shared static MeasureStatus code into display text and a colour brush. There are three
 * code tables for different measurement families: a base one, a small-cell one and an IEEE
 * 802.15.4 one, which the Z-Wave method reuses. In every table a code it does not list, including
 * 0, maps to "Complete", while the colour depends only on whether the code is zero.
 */
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class MeasurementStatus
    {
        /// <summary>
        /// Each measurement result Status code
        /// </summary>
        public enum eMeasurementStatus : int
        {
            Complete = 0,           // No error
            LevelOver = 2,          // Level over
            LevelUnder = 3,         // AVG Level under
            Impossible = 4,         // Measurement the impossible
            SyncNotDetected = 5,    // Sync Not Detected
            SyncLoss = 7,           // Sync Loss
            NoMeasure = 9,          // No Measure
            TxTimeout = 12,         // Tx Timeout
            RxTimeout = 13,         // Rx Timeout
        }
        /// <summary>
        /// One process-wide value that callers set before asking for text or colour; every getter
        /// reads this same field.
        /// </summary>
        public static int MeasureStatus = 0;
        /// <summary>
        /// 各 Measurement のエラーコードを表す文字列を取得します。
        /// </summary>
        /// <returns>エラーコードを表す文字列</returns>/
        public static string GetErrorCodeString()
        {
            string code = "Complete";
            switch (MeasureStatus)
            {
                case ((int)eMeasurementStatus.LevelOver):
                    code = "Level Over (ErrorCode = " + (int)eMeasurementStatus.LevelOver + ")";
                    break;
                case ((int)eMeasurementStatus.LevelUnder):
                    code = "Level Under (ErrorCode = " + (int)eMeasurementStatus.LevelUnder + ")";
                    break;
                case ((int)eMeasurementStatus.Impossible):
                    code = "Measurement the impossible (ErrorCode = " + (int)eMeasurementStatus.Impossible + ")";
                    break;
                case ((int)eMeasurementStatus.SyncNotDetected):
                    code = "Synchronization word cannot be detected (ErrorCode = " + (int)eMeasurementStatus.SyncNotDetected + ")";
                    break;
                case ((int)eMeasurementStatus.SyncLoss):
                    code = "Synchronization loss (ErrorCode = " + (int)eMeasurementStatus.SyncLoss + ")";
                    break;
                case ((int)eMeasurementStatus.NoMeasure):
                    code = "No Measure (ErrorCode = " + (int)eMeasurementStatus.NoMeasure + ")";
                    break;
                case ((int)eMeasurementStatus.TxTimeout):
                    code = "Tx time out (ErrorCode = " + (int)eMeasurementStatus.TxTimeout + ")";
                    break;
                case ((int)eMeasurementStatus.RxTimeout):
                    code = "Rx time out (ErrorCode = " + (int)eMeasurementStatus.RxTimeout + ")";
                    break;
                // Any unlisted code, negative values included, is reported as "Complete"; for
                // example 6 gives "Complete" text while GetStatusColor returns red.
                default:
                    code = "Complete";
                    break;
            }
            return code;
        }
        /// <summary>
        /// 各 Measurement のエラーコードを表す文字列を取得します。
        /// </summary>
        /// <returns>エラーコードを表す文字列</returns>/
        public static string GetErrorCodeString_SmallCell()
        {
            string code = "Complete";
            switch (MeasureStatus)
            {
                case ((int)eMeasurementStatus.LevelOver):
                    code = "Level Over (ErrorCode = " + (int)eMeasurementStatus.LevelOver + ")";
                    break;
                case ((int)eMeasurementStatus.LevelUnder):
                    code = "Level Under (ErrorCode = " + (int)eMeasurementStatus.LevelUnder + ")";
                    break;
                case ((int)eMeasurementStatus.Impossible):
                    code = "Measurement the impossible (ErrorCode = " + (int)eMeasurementStatus.Impossible + ")";
                    break;
                case ((int)eMeasurementStatus.SyncNotDetected):
                    code = "Synchronization word cannot be detected (ErrorCode = " + (int)eMeasurementStatus.SyncNotDetected + ")";
                    break;
                case ((int)eMeasurementStatus.SyncLoss):
                    code = "Synchronization loss (ErrorCode = " + (int)eMeasurementStatus.SyncLoss + ")";
                    break;
                case ((int)eMeasurementStatus.NoMeasure):
                    code = "No Measure (ErrorCode = " + (int)eMeasurementStatus.NoMeasure + ")";
                    break;
                case ((int)eMeasurementStatus.RxTimeout):
                    code = "Rx time out (ErrorCode = " + (int)eMeasurementStatus.RxTimeout + ")";
                    break;
                case 16:
                    code = "Tx time out (ErrorCode = 16)";
                    break;
                default:
                    code = "Complete";
                    break;
            }
            return code;
        }

        /// <summary>
        /// 各 Measurement のエラーコードを表す文字列を取得します。
        /// </summary>
        /// <returns>エラーコードを表す文字列</returns>/
        public static string GetErrorCodeString_IEEE802_15_4()
        {
            string code = "Complete";
            switch (MeasureStatus)
            {
                case ((int)eMeasurementStatus.LevelOver):
                    code = "Level Over (ErrorCode = " + (int)eMeasurementStatus.LevelOver + ")";
                    break;
                case ((int)eMeasurementStatus.LevelUnder):
                    code = "Level Under (ErrorCode = " + (int)eMeasurementStatus.LevelUnder + ")";
                    break;
                case ((int)eMeasurementStatus.Impossible):
                    code = "Measurement the impossible (ErrorCode = " + (int)eMeasurementStatus.Impossible + ")";
                    break;
                case ((int)eMeasurementStatus.SyncNotDetected):
                    code = "Synchronization word cannot be detected (ErrorCode = " + (int)eMeasurementStatus.SyncNotDetected + ")";
                    break;
                case ((int)eMeasurementStatus.SyncLoss):
                    code = "Synchronization loss (ErrorCode = " + (int)eMeasurementStatus.SyncLoss + ")";
                    break;
                case ((int)eMeasurementStatus.NoMeasure):
                    code = "No Measure (ErrorCode = " + (int)eMeasurementStatus.NoMeasure + ")";
                    break;
                case ((int)eMeasurementStatus.TxTimeout):
                    code = "Tx time out (ErrorCode = " + (int)eMeasurementStatus.TxTimeout + ")";
                    break;
                case ((int)eMeasurementStatus.RxTimeout):
                    code = "Rx time out (ErrorCode = " + (int)eMeasurementStatus.RxTimeout + ")";
                    break;
                case 14:
                    code = "Tx Timeout (Not enough Packets) (ErrorCode = 14)";
                    break;
                case 99:
                    code = "Unexpected error (ErrorCode = 99)";
                    break;
                default:
                    code = "Complete";
                    break;
            }
            return code;
        }


        /// <summary>
        /// 各 Measurement のエラーコードを表す文字列を取得します。
        /// </summary>
        /// <returns>エラーコードを表す文字列</returns>/
        public static string GetErrorCodeString_ZWave()
        {
            // Shares the IEEE 802.15.4 table exactly, so a change there changes this text too.
            return GetErrorCodeString_IEEE802_15_4();
        }

        /// <summary>
        /// 保持しているステータス値に対して対応する色のブラシを取得する。
        /// </summary>
        /// <returns>対応する色のブラシを表す Brush 型</returns>
        public static Brush GetStatusColor()
        {
            // Only 0 gives blue; every other value gives red, including values the text methods
            // report as "Complete".
            if (MeasurementStatus.MeasureStatus == 0)
            {
                return Brushes.Blue;
            }
            else
            {
                return Brushes.Red;
            }
        }
    }
}
