namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Provides members to support reading and applying Applet settings.
    /// </summary>
    public interface IReadApplySettings
    {
        /// <summary>
        /// Read Applet settings.
        /// </summary>
        void ReadSettings();

        /// <summary>
        /// Apply Applet settings.
        /// </summary>
        void ApplySettings();

        /// <summary>
        /// Apply default Applet settings.
        /// </summary>
        void ApplyDefaultSettings();
    }
}
