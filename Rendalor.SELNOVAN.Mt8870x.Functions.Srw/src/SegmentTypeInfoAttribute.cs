/*
 * Attribute, allowed once per class, that attaches a display name and a wireless standard to a
 * segment class.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using Rendalor.SELNOVAN.SRWireless.Common;

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class SegmentTypeInfoAttribute : Attribute
	{
        public SegmentTypeInfoAttribute(string displayName, WirelessStandard standard)
        {
            this.DisplayName = displayName;
            this.Standard = standard;
        }

        public string DisplayName { get; private set; }
        public WirelessStandard Standard { get; private set; }
    }
}
