using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Provides query methods for the SEGMent subgroup.
    /// </summary>
    public class SegmentGroup : RemoteCommandBranch
    {
        #region Construction / Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="remoteCommandBranchParent">Instance of the parent command tree level.</param>
        internal SegmentGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SEGM")
        {
            // The query is built once with this branch as parent, so it is sent under the SEGM
            // level.
            segmentAutoIdInfoQuery = new SegmentAutoIdInfoQuery(this);
        }

        #endregion

        #region Methods

        public AutoIdInformation Information(Int32 segmentIndex)
        {
            return Information(segmentIndex, 0);
        }

        /// <summary>
        /// Get information describing what signal the analyser recognized as being present.
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <returns>Auto-Identification Information</returns>
        public AutoIdInformation Information(Int32 segmentIndex, Int32 extensionCode)
        {
            // segmentIndex is zero-based, unlike the 1-based table numbers used by the VSG
            // sequencer.
            return segmentAutoIdInfoQuery.Query(segmentIndex, extensionCode);
        }

        #endregion

        #region Variables

        private SegmentAutoIdInfoQuery segmentAutoIdInfoQuery;

        #endregion
    }
}
