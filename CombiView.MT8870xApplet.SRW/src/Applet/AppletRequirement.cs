using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// This class stores hard coded versions required by the Applet.
    /// </summary>
    public static class AppletRequirement
    {
        /// <summary>
        /// These are minimum versions. A component at or above the listed version meets the
        /// requirement.
        /// </summary>
        private static readonly Version requiredFrameworkVersion = new Version(1, 6, 11, 0);
        private static readonly Version requiredInstrumentManagerVersion = new Version(1, 6, 11, 0);
        private static readonly Version requiredSrwApplicationVersion = new Version(2, 0, 48, 0);
        /// <summary>
        /// Feature gates for the SRW application. They are separate from the overall minimum
        /// because each one enables a single feature, not the whole applet.
        /// </summary>
        private static readonly Version srwApplicationHasIQDataSegmentSampleRateSupportVersion = new Version(1, 80, 11, 0);
        private static readonly Version srwApplicationHas2xTMIMO2x2SupportVersion = new Version(1, 70, 62, 0);
        private static readonly Version srwApplicationHasTMIMO8x8SupportVersion = new Version(1, 90, 17, 0);
        private static readonly Version srwApplicationHas80211pSupportVersion = new Version(1, 80, 2, 0);
        /// <summary>
        /// Mainframe FPGA gates are compared against the FPGA version, not the SRW application
        /// version. Synchronization and 2x TM / MIMO 2x2 each need their own FPGA build.
        /// </summary>
        private static readonly Version mainframeFpgaHasSynchronizationSupportVersion = new Version(1, 0, 0, 32);
        private static readonly Version mainframeFpgaHas2xTMIMO2x2SupportVersion = new Version(1, 0, 0, 33);

        /// <summary>
        /// Returns the minimum required framework software version.
        /// </summary>
        public static Version RequiredFrameworkVersion
        {
            get { return requiredFrameworkVersion; }
        }

        /// <summary>
        /// Returns the minimum required instrument manager version.
        /// </summary>
        public static Version RequiredInstrumentManagerVersion
        {
            get { return requiredInstrumentManagerVersion; }
        }

        /// <summary>
        /// Returns the minimum required Applet version.
        /// </summary>
        public static Version RequiredSrwApplicationVersion
        {
            get { return requiredSrwApplicationVersion; }
        }

        /// <summary>
        /// Returns the required version for IQ data segment (supporting sample rate).
        /// </summary>
        public static Version SrwApplicationHasIQDataSegmentSampleRateSupportVersion
        {
            get { return srwApplicationHasIQDataSegmentSampleRateSupportVersion; }
        }

        /// <summary>
        /// Returns the required version for testing 2x (Host Download).
        /// </summary>
        public static Version SrwApplicationHas2xTMIMO2x2SupportVersion
        {
            get { return srwApplicationHas2xTMIMO2x2SupportVersion; }
        }

        /// <summary>
        /// Returns the required version for testing TM 8x8 / MIMO 8x8 features.
        /// </summary>
        public static Version SrwApplicationHasTMIMO8x8SupportVersion
        {
            get { return srwApplicationHasTMIMO8x8SupportVersion; }
        }

        /// <summary>
        /// Returns the required version for testing 802.11p.
        /// </summary>
        public static Version SrwApplicationHas80211pSupportVersion
        {
            get { return srwApplicationHas80211pSupportVersion; }
        }

        /// <summary>
        /// Returns the required version for synchronization mode support of SRW Applet
        /// This requires a feature on Mainframe FPGA.
        /// </summary>
        public static Version MainframeFpgaHasSynchronizationSupportVersion
        {
            get { return mainframeFpgaHasSynchronizationSupportVersion; }
        }

        /// <summary>
        /// Returns the required version for 2xTM / MIMO 2x2 features.
        /// This requires a feature on Mainframe FPGA.
        /// </summary>
        public static Version MainframeFpgaHas2xTMIMO2x2SupportVersion
        {
            get { return mainframeFpgaHas2xTMIMO2x2SupportVersion; }
        }
    }
}
