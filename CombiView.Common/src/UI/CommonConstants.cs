namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Constants shared by the viewers.
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>
        /// The narrowest analysis settings column, in pixels.
        /// </summary>
        public const double MinimumAnalysisSettingsWidth = 200;

        /// <summary>
        /// The widest analysis settings column, in pixels.
        /// </summary>
        public const double MaximumAnalysisSettingsWidth = 800;
    }
}
