/*
 * Pairs the entry control for an analysis-specific setting with its label control.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    public interface ISpecificAnalysisControl
    {
        Control Entry { get; }
        Control Label { get; }
    }
}
