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
    ///   Dummy segment for pinning. Contains artificial packets that can contain measurements that are calculated from multiple packets.
    /// </summary>
    internal class DummySegmentInfo : BaseSegmentInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DummySegmentInfo"/> class.
        /// </summary>
        public DummySegmentInfo()
        {
        }

        #endregion

        /// <summary>
        /// Adds the packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        public void AddPacket(IPacketInfo packet)
        {
            // Packets go in only through this method, so a placeholder segment holds whatever
            // artificial packets are pinned to it, in the order they are added, with no check for
            // duplicates.
            Add(packet);
        }
    }
}
