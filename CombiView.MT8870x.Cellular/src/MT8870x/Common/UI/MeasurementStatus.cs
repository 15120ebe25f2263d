/*
 * Turns one shared, process-wide status code into display text or a brush. A caller first stores a
 * code in MeasureStatus, then calls one of the text methods or GetStatusColor, and each of these
 * reads whatever value is current at that moment. The text methods differ only in which codes they
 * recognize. Any code a method does not list, including 0, yields "Complete". The ZWave variant
 * reuses the IEEE 802.15.4 table unchanged.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class MeasurementStatus
    {
        /// <summary>
        /// The numbers match the codes printed in the messages below. Values such as 1, 6, 8, 10
        /// and 11 have no member, so they reach each switch's default case.
        /// </summary>
        public enum eMeasurementStatus
        {
            Complete = 0,
            LevelOver = 2,
            LevelUnder = 3,
            Impossible = 4,
            SyncNotDetected = 5,
            SyncLoss = 7,
            NoMeasure = 9,
            TxTimeout = 12,
            RxTimeout = 13
        }

        /// <summary>
        /// A single static field shared by every caller, with no per-measurement copy. Each getter
        /// below reports only the last value written here.
        /// </summary>
        public static int MeasureStatus;

        /// <summary>
        /// Recognizes 2, 3, 4, 5, 7, 9, 12 and 13. For example, MeasureStatus = 12 returns "Tx time
        /// out (ErrorCode = 12)", while 0 or 6 returns "Complete".
        /// </summary>
        public static string GetErrorCodeString()
        {
            string ErrorMessage = "Complete";
            switch (MeasureStatus)
            {
                case (int)eMeasurementStatus.LevelOver:
                    ErrorMessage = "Level Over (ErrorCode = 2)";
                    break;
                case (int)eMeasurementStatus.LevelUnder:
                    ErrorMessage = "Level Under (ErrorCode = 3)";
                    break;
                case (int)eMeasurementStatus.Impossible:
                    ErrorMessage = "Measurement the impossible (ErrorCode = 4)";
                    break;
                case (int)eMeasurementStatus.SyncNotDetected:
                    ErrorMessage = "Synchronization word cannot be detected (ErrorCode = 5)";
                    break;
                case (int)eMeasurementStatus.SyncLoss:
                    ErrorMessage = "Synchronization loss (ErrorCode = 7)";
                    break;
                case (int)eMeasurementStatus.NoMeasure:
                    ErrorMessage = "No Measure (ErrorCode = 9)";
                    break;
                case (int)eMeasurementStatus.TxTimeout:
                    ErrorMessage = "Tx time out (ErrorCode = 12)";
                    break;
                case (int)eMeasurementStatus.RxTimeout:
                    ErrorMessage = "Rx time out (ErrorCode = 13)";
                    break;
                // Covers 0 (Complete) and every code not listed above.
                default:
                    ErrorMessage = "Complete";
                    break;
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Differs from GetErrorCodeString in two ways: there is no case for 12, and 16 maps to a
        /// Tx time-out text. So MeasureStatus = 12 returns "Complete" here, and 16 returns "Tx time
        /// out (ErrorCode = 16)".
        /// </summary>
        public static string GetErrorCodeString_SmallCell()
        {
            string ErrorMessage = "Complete";
            switch (MeasureStatus)
            {
                case (int)eMeasurementStatus.LevelOver:
                    ErrorMessage = "Level Over (ErrorCode = 2)";
                    break;
                case (int)eMeasurementStatus.LevelUnder:
                    ErrorMessage = "Level Under (ErrorCode = 3)";
                    break;
                case (int)eMeasurementStatus.Impossible:
                    ErrorMessage = "Measurement the impossible (ErrorCode = 4)";
                    break;
                case (int)eMeasurementStatus.SyncNotDetected:
                    ErrorMessage = "Synchronization word cannot be detected (ErrorCode = 5)";
                    break;
                case (int)eMeasurementStatus.SyncLoss:
                    ErrorMessage = "Synchronization loss (ErrorCode = 7)";
                    break;
                case (int)eMeasurementStatus.NoMeasure:
                    ErrorMessage = "No Measure (ErrorCode = 9)";
                    break;
                case (int)eMeasurementStatus.RxTimeout:
                    ErrorMessage = "Rx time out (ErrorCode = 13)";
                    break;
                // 16 has no enum member, so the literal is matched directly.
                case 16:
                    ErrorMessage = "Tx time out (ErrorCode = 16)";
                    break;
                default:
                    ErrorMessage = "Complete";
                    break;
            }
            return ErrorMessage;
        }


        /// <summary>
        /// Uses the base table of 2, 3, 4, 5, 7, 9, 12 and 13 plus two extra codes: 14 (not enough
        /// packets) and 99 (unexpected error). Any other value returns "Complete".
        /// </summary>
        public static string GetErrorCodeString_IEEE802_15_4()
        {
            string ErrorMessage = "Complete";
            switch (MeasureStatus)
            {
                case (int)eMeasurementStatus.LevelOver:
                    ErrorMessage = "Level Over (ErrorCode = 2)";
                    break;
                case (int)eMeasurementStatus.LevelUnder:
                    ErrorMessage = "Level Under (ErrorCode = 3)";
                    break;
                case (int)eMeasurementStatus.Impossible:
                    ErrorMessage = "Measurement the impossible (ErrorCode = 4)";
                    break;
                case (int)eMeasurementStatus.SyncNotDetected:
                    ErrorMessage = "Synchronization word cannot be detected (ErrorCode = 5)";
                    break;
                case (int)eMeasurementStatus.SyncLoss:
                    ErrorMessage = "Synchronization loss (ErrorCode = 7)";
                    break;
                case (int)eMeasurementStatus.NoMeasure:
                    ErrorMessage = "No Measure (ErrorCode = 9)";
                    break;
                case (int)eMeasurementStatus.TxTimeout:
                    ErrorMessage = "Tx time out (ErrorCode = 12)";
                    break;
                case (int)eMeasurementStatus.RxTimeout:
                    ErrorMessage = "Rx time out (ErrorCode = 13)";
                    break;
                case 14:
                    ErrorMessage = "Tx Timeout (Not enough Packets) (ErrorCode = 14)";
                    break;
                case 99:
                    ErrorMessage = "Unexpected error (ErrorCode = 99)";
                    break;
                default:
                    ErrorMessage = "Complete";
                    break;
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Delegates entirely, so a change to the IEEE 802.15.4 table also changes the Z-Wave text.
        /// </summary>
        public static string GetErrorCodeString_ZWave()
        {
            return GetErrorCodeString_IEEE802_15_4();
        }

        /// <summary>
        /// Only zero or non-zero matters here: 0 gives blue and every other value gives red,
        /// whichever text method is used.
        /// </summary>
        public static System.Windows.Media.Brush GetStatusColor()
        {
            if (MeasureStatus == (int)eMeasurementStatus.Complete)
            {
                return System.Windows.Media.Brushes.Blue;
            }
            else
            {
                return System.Windows.Media.Brushes.Red;
            }
        }
    }
}
