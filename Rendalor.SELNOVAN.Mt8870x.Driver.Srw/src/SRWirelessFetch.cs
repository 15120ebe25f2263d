using System;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> FETCH
    /// </summary>
    public class SRWirelessFetch : RemoteCommandBranch
    {
        /// <summary>
        /// Child groups and queries are built once in the constructor and shared by every caller of
        /// this branch.
        /// </summary>
        private Summary summaryGroup;

        private Packet packetGroup;

        private CaptureInfoQuery captureInfoQuery;

        private CaptureInfoExtendedQuery captureInfoExtendedQuery;

        private IqInfoQuery iqInfoQuery;

        private SegmentGroup segmentGroup;

        private IqDataQuery iqDataQuery;

        private CapturePowerProfileQuery capturePowerProfileQuery;

        internal SRWirelessFetch(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "SRW")
        {
            this.summaryGroup = new Summary(this);
            this.packetGroup = new Packet(this);
            this.segmentGroup = new SegmentGroup(this);
            this.captureInfoQuery = new CaptureInfoQuery(this);
            this.captureInfoExtendedQuery = new CaptureInfoExtendedQuery(this);
            this.iqInfoQuery = new IqInfoQuery(this);
            this.iqDataQuery = new IqDataQuery(this);
            this.capturePowerProfileQuery = new CapturePowerProfileQuery(this);
        }

        /// <summary>
        /// Summary queries
        /// </summary>
        public Summary Summary
        {
            get
            {
                return this.summaryGroup;
            }
        }

        /// <summary>
        /// Packet queries
        /// </summary>
        public Packet Packet
        {
            get
            {
                return this.packetGroup;
            }
        }

        /// <summary>
        /// Gets the capture info measurement results
        /// </summary>
        public CaptureInfo CaptureInfo
        {
            get
            {
                return this.captureInfoQuery.Query();
            }
        }

        /// <summary>
        /// Segment queries
        /// </summary>
        public SegmentGroup Segment
        {
            get
            {
                return this.segmentGroup;
            }
        }

        /// <summary>
        /// Gets the capture info measurement results (extended values)
        /// </summary>
        public CaptureInfoExtended CaptureInfoExtended()
        {
            // The extension code is always 1 here, so this overload cannot ask for any other
            // extension.
            return this.captureInfoExtendedQuery.Query(1);
        }

        /// <summary>
        /// Gets IQ Info measurements (extension code 0)
        /// </summary>
        public IqInfo IqInfo()
        {
            return IqInfo(0);
        }

        /// <summary>
        /// Gets IQ Info extended measurements
        /// </summary>
        /// <param name="extensionCode">Extension code for which to retrieve info</param>
        /// <returns>IQ Info extended measurements</returns>
        public IqInfo IqInfo(int extensionCode)
        {
            // The extension code is passed straight through to the query.
            return this.iqInfoQuery.Query(extensionCode);
        }

        /// <summary>
        /// Performs an IQ Data binary read 
        /// </summary>
        /// <param name="offset">Offset, in samples, for first point</param>
        /// <param name="width">Number of samples</param>
        /// <returns>Binary structure with IQ point data</returns>
        public IqDataBinary IqData(Int32 offset, Int32 width)
        {
            return GetIqData(offset, width);
        }

        /// <summary>
        /// Performs an Capture Power Profile binary read 
        /// </summary>
        /// <param name="offset">Offset, in samples, for first point</param>
        /// <param name="numberOfPoints">Number of items to read</param>
        /// <returns>Binary structure with capture power profile data</returns>
        public CapturePowerProfileData GetCapturePowerProfileData(Int32 offset, Int32 numberOfPoints)
        {
            // The byte limit comes from the fixed maximum point count, not from numberOfPoints, at
            // 4 bytes per point; for 1000 points the limit is 4000 bytes.
            Int32 maxBytes = CapturePowerProfileData.MaxNumberOfPoints * 4;
            return this.capturePowerProfileQuery.QueryBinaryMaxBytes(maxBytes, offset, numberOfPoints);
        }

        private IqDataBinary GetIqData(Int32 offset, Int32 width)
        {
            Int32 maxBytes = width * 8; // 4 bytes, for I & Q, per point
            return this.iqDataQuery.QueryBinaryMaxBytes(maxBytes, offset, width);
        }

    }

    internal class CaptureInfoQuery : RemoteQueryCommand<CaptureInfo>
    {
        internal CaptureInfoQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "CINF")
        {
        }
    }

    internal class CapturePowerProfileQuery : MeasurementResultQuery<CapturePowerProfileData>
    {
        internal CapturePowerProfileQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "CPPR:BIN", "Capture Power Profile")
        {
        }
    }
}
