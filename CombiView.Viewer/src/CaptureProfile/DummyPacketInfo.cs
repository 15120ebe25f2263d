using System.Linq;
using Rendalor.SELNOVAN.CombiView.Core;
using Rendalor.SELNOVAN.CombiView.Core.Enums;
using Rendalor.SELNOVAN.CombiView.Core.StateMachines;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.Utilities;
using Rendalor.SELNOVAN.CombiView.Utilities.Logging;
namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
    /// <summary>
    ///   Dummy packet for pinning tdma frame/pre-built segments. Can contain measuments that calculated from multiple packets.
    /// </summary>
    internal class DummyPacketInfo : BasePacketInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DummyPacketInfo"/> class.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="packetTime">The packet time.</param>
        public DummyPacketInfo(double startTime, double packetTime)
            : base(startTime, packetTime, "DummyPacket")
        {
            // A placeholder has no real signal edges, so the ramp times are NaN rather than zero,
            // which would read as a measured value.
            base.RampUpTime = double.NaN;
            base.RampDownTime = double.NaN;
            // Marks that this packet carries no measurements of its own; anything it holds comes
            // from several real packets.
            base.MeasurementsAvailable = false;
        }

        #endregion
    }
}
