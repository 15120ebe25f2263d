/*
 * Off and On header analysis modes, valued 0 and 1, with display descriptions.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public enum HeaderAnalysisMode
    {
        [Description("Off")]
        Off = 0,
        [Description("On")]
        On = 1
    }
}
