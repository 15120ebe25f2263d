namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Defines a VSG subsection switch.
    /// </summary>
    public class VsgSubsectionSwitch
    {
        /// <summary>
        /// Initialise a new instance of the <see cref="VsgSubsectionSwitch"/> class.
        /// </summary>
        public VsgSubsectionSwitch()
        {
            // Defaults are the fixed method and subsection 0.
            this.Method = VsgSubsectionSelection.@fixed;
            this.SubsectionNumber = 0;
        }

        /// <summary>
        /// Initialise a new instance of the <see cref="VsgSubsectionSwitch"/> class.
        /// </summary>
        /// <param name="method">Subsection switch method.</param>
        /// <param name="subsectionNumber">Subsection number.</param>
        public VsgSubsectionSwitch(VsgSubsectionSelection method, int subsectionNumber)
        {
            // The number is stored as given with no range check.
            this.Method = method;
            this.SubsectionNumber = subsectionNumber;
        }

        /// <summary>
        /// Gets or sets the method for subsection switching.
        /// </summary>
        public VsgSubsectionSelection Method { get; set; }

        /// <summary>
        /// Gets or sets the subsection number to select.
        /// </summary>
        public int SubsectionNumber { get; set; }
    }
}
