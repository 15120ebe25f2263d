namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the strings in Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string MeasureUnits_dBm
        {
            get { return ResourceManager.GetString("MeasureUnits_dBm", Culture); }
        }

        internal static string WlanCenterFrequencyLeakage
        {
            get { return ResourceManager.GetString("WlanCenterFrequencyLeakage", Culture); }
        }

        internal static string WlanCFL
        {
            get { return ResourceManager.GetString("WlanCFL", Culture); }
        }

        internal static string WlanTransmitPower
        {
            get { return ResourceManager.GetString("WlanTransmitPower", Culture); }
        }
    }
}
