/*
 * Reads average power, peak power and crest factor from three consecutive values at the caller's
 * index. It advances that shared index by three, so the caller's next read follows on.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public class WlanStreamPowerStreamResult
    {
        internal WlanStreamPowerStreamResult(double[] values, ref int index, int streamNumber)
        {
            AveragePower = values[index++];
            PeakPower = values[index++];
            CrestFactor = values[index++];
            StreamNumber = streamNumber;
        }

        public int StreamNumber { get; private set; }
        public double AveragePower { get; private set; }
        public double PeakPower { get; private set; }
        public double CrestFactor { get; private set; }
    }
}
