namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>Contains information about the start and length of a section in the multi-section data
    /// point collection.</summary>
    public class TraceSectionInfo
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="TraceSectionInfo"/> class.</summary>
        /// <param name="startIndex">The start index of the trace section.</param>
        /// <param name="length">The length of the trace section.</param>
        public TraceSectionInfo(int startIndex, int length)
        {
            // A section covers StartIndex through StartIndex + Length - 1. For example, (3, 5)
            // covers indexes 3 to 7, and a length of 0 covers nothing.
            this.StartIndex = startIndex;
            // Both values are settable, but changing them does not move any points in the trace
            // that owns the section.
            this.Length = length;
        }

        /// <summary>This constructor is designed to hide the default constructor.</summary>
        /// <remarks>This constructor effectively hides the default constructor.  One could argue
        /// that you do not need the default constructor because I provided a constructor that
        /// takes all classes, however, this class is not immutable as the StartIndex and Length
        /// are settable.</remarks>
        private TraceSectionInfo()
        { 
        }
        #endregion

        #region Public Properties

        /// <summary>Gets the start position of the section.</summary>
        public int StartIndex { get; set; }
        
        /// <summary>Gets the length of the trace section.</summary>
        public int Length { get; set; }
        #endregion
    }
}
