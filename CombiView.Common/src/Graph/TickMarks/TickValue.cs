namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    /// <summary>
    /// Pairs a numeric tick position with the format used to render it as label text. The reference
    /// flag is only stored here.
    /// </summary>
    public class TickValue
    {
        /// <summary>
        /// Creates a new instance of a TickValue.
        /// </summary>
        /// <param name="value">The value of the tick</param>
        /// <param name="textFormat">The format to use when converting the tick value to text.</param>
        public TickValue(double value, string textFormat) 
            : this(value, textFormat, false) { }

        /// <summary>
        /// Creates a new instance of a TickValue.
        /// </summary>
        /// <param name="value">The value of the tick</param>
        /// <param name="textFormat">The format to use when converting the tick value to text.</param>
        /// <param name="isReferencevalue">Flag to indicate if this tick value is a reference value.</param>
        public TickValue(double value, string textFormat, bool isReferencevalue)
        {
            Value = value;
            TextFormat = textFormat;
            IsReferenceValue = isReferencevalue;
        }

        /// <summary>
        /// Gets or sets the value of the tick.
        /// </summary>
        public double Value
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text format to use when converting a multiple value to string.
        /// </summary>
        public string TextFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a flag to indicate if this value is a reference value.
        /// </summary>
        public bool IsReferenceValue
        {
            get;
            set;
        }

        public override string ToString()
        {
            // The label comes entirely from TextFormat. A null or empty format falls back to the
            // general "G" format, and the current culture picks the decimal separator.
            return Value.ToString(TextFormat);
        }
    }
}
