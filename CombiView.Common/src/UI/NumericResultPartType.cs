/*
 * Bit flags for the displayable parts of a numeric result; All is 127, the sum of the seven
 * single-bit values 1 through 64.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    [Flags]
    public enum NumericResultPartType
    {
        None = 0,
        Current = 1,
        Average = 2,
        Maximum = 4,
        Minimum = 8,
        LowerLimit = 16,
        UpperLimit = 32,
        Passed = 64,
        All = Current | Average | Maximum | Minimum | LowerLimit | UpperLimit | Passed
    }
}
