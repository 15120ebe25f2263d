using System;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// The Manager's tool strip.
    /// </summary>
    public interface IManagerToolStrip
    {
        /// <summary>
        /// Raised when the user asks to refresh the instrument and applet list.
        /// </summary>
        event EventHandler RefreshButtonPressed;

        void SetEnabledStatus(bool state);
    }
}
