namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the DSSS spectral mask limits: L2, L1, U1 and U2.
    /// </summary>
    class WlanDsssSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<WlanDsssSpectralMaskLimits>
    {
        const int ResponseParts = 4;

        public WlanDsssSpectralMaskLimitsTypeConverter() : base(ResponseParts) { }
    }
}
