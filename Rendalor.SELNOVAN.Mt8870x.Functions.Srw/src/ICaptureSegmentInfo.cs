/*
 * Describes a capture segment: identity, display name and wireless standard are read-only, while
 * frequency, power, duration, settling and trigger can be set.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface ICaptureSegmentInfo
    {
        Guid UniqueIdentity { get; }
        string DisplayName { get; }
        WirelessStandard Standard { get; }
        double FrequencyMHz { get; set; }
        double PowerdBm { get; set; }
        double DurationMilliSeconds { get; set; }
        double Settling { get; set; }

        SegmentTrigger Trigger { get; set; }
    }
}
