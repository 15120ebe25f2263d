using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Event arguments for the GroupMimoSettingsEvent, raised when MIMO segments are grouped.
    /// </summary>
    public sealed class GroupMimoSettingsEventArgs : EventArgs
    {
        /// <summary>
        /// GroupMimoSettingsEventArgs constructor.
        /// </summary>
        /// <param name="defaultSettings">True if the grouped segments get their default settings (ports).</param>
        public GroupMimoSettingsEventArgs(bool defaultSettings)
        {
            DefaultSettings = defaultSettings;
        }

        /// <summary>
        /// Flag indicating if the grouped segments get their default settings.
        /// </summary>
        public bool DefaultSettings { get; private set; }
    }
}
