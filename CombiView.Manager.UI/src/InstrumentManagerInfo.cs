using System;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// The about dialog's entry for an instrument manager.
    /// </summary>
    public class InstrumentManagerInfo : AboutInfo
    {
        public InstrumentManagerInfo(string name, string partNumber, Version version, string description)
            : base(name, partNumber, version, description)
        { }
    }
}
