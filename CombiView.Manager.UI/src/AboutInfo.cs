/*
 * Holds the name, part number, version and description that one plug-in gives the about dialog.
 * Derived classes pass all four values to the constructor, and the private setters keep them fixed
 * after that.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// The about dialog's entry for one plug-in.
    /// </summary>
    public abstract class AboutInfo : IAboutInfo
    {
        protected AboutInfo(string name, string partNumber, Version version, string description)
        {
            this.Name = name;
            this.PartNumber = partNumber;
            this.Version = version;
            this.Description = description;
        }

        public string Name { get; private set; }

        public string PartNumber { get; private set; }

        public Version Version { get; private set; }

        public string Description { get; private set; }
    }
}
