using System;

namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// Tells whether simulation mode was switched on or off.
    /// </summary>
    public class ToggleSimulationModeEventArgs : EventArgs
    {
        public ToggleSimulationModeEventArgs(bool enabled)
        {
            this.Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
