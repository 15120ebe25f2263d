/*
 * Event data for a capture power profile update; it carries no values, so one shared Empty
 * instance serves.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.CapturePowerProfile
{
    public class CapturePowerProfileUpdatedEventArgs : EventArgs
    {
        public CapturePowerProfileUpdatedEventArgs()
        {
        }

        internal static readonly new CapturePowerProfileUpdatedEventArgs Empty = new CapturePowerProfileUpdatedEventArgs();
    }
}
