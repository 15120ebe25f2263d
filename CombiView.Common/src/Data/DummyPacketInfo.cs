namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>
    /// Placeholder packet covering a time span with no measured data; its ramp times are NaN, so
    /// callers must check MeasurementsAvailable before using them.
    /// </summary>
    internal class DummyPacketInfo : BasePacketInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DummyPacketInfo"/> class.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="packetTime">The packet time.</param>
        public DummyPacketInfo(double startTime, double packetTime)
            : base(startTime, packetTime, "DummyPacket")
        {
            this.RampUpTime = double.NaN;
            this.RampDownTime = double.NaN;
            this.MeasurementsAvailable = false;
        }
    }
}
