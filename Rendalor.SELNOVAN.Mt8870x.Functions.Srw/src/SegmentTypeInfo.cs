/*
 * Immutable ISegmentTypeInfo record of a display name, a wireless standard and a capture segment
 * type. The constructor is private, so instances come only from the static Create, which returns
 * them typed as the interface. The properties have private setters that are assigned once in the
 * constructor.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class SegmentTypeInfo : ISegmentTypeInfo
    {
        #region Constructor

        private SegmentTypeInfo(string displayName, WirelessStandard standard, Type type)
        {
            DisplayName = displayName;
            Standard = standard;
            CaptureSegmentType = type;
        }

        #endregion

        #region Properties

        public string DisplayName { get; private set; }
        public WirelessStandard Standard { get; private set; }
        public Type CaptureSegmentType { get; private set; }

        #endregion

        #region Static methods

        public static ISegmentTypeInfo Create(string displayName, WirelessStandard standard, Type type)
        {
            return new SegmentTypeInfo(displayName, standard, type);
        }

        #endregion
    }
}
