using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Pairs a VSG sync mode with the text shown for it; both are fixed at construction and have no
    /// public setters.
    /// </summary>
    public class VsgSynchronizationMode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsgSynchronizationMode"/> class.
        /// </summary>
        /// <param name="syncMode">The sync mode.</param>
        /// <param name="syncName">Name of the sync.</param>
        public VsgSynchronizationMode(Applet.VSG.VsgSyncMode syncMode, String syncName)
        {
            this.Mode = syncMode;
            this.Name = syncName;
        }

        /// <summary>
        /// Gets the mode.
        /// </summary>
        public Applet.VSG.VsgSyncMode Mode { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public String Name { get; private set; }
    }
}
