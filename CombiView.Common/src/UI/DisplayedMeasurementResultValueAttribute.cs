using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Marks a property of a measurement result as a value shown in the results table, under the given column header.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DisplayedMeasurementResultValueAttribute : Attribute
    {
        public DisplayedMeasurementResultValueAttribute(string headerText)
        {
            HeaderText = headerText;
        }

        public string HeaderText { get; private set; }
    }
}
