/*
 * Describes a segment type by display name, wireless standard and the capture segment class to
 * use.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface ISegmentTypeInfo
    {
        string DisplayName { get; }
        WirelessStandard Standard { get; }
        Type CaptureSegmentType { get; }
    }
}
