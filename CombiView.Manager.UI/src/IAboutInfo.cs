using System;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// What the about dialog lists for one plug-in.
    /// </summary>
    public interface IAboutInfo
    {
        string Name { get; }

        string PartNumber { get; }

        Version Version { get; }

        string Description { get; }
    }
}
