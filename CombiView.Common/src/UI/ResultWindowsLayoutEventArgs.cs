using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Event data for the result windows of some analysis settings: the host fills LayoutData when
    /// asked for the layout, and reads it when asked to restore one.
    /// </summary>
    public class ResultWindowsLayoutEventArgs : EventArgs
    {
        public ResultWindowsLayoutEventArgs(IList<IAnalysisSettings> analysisSettings)
            : this(analysisSettings, null)
        {
        }

        public ResultWindowsLayoutEventArgs(IList<IAnalysisSettings> analysisSettings, ResultWindowsLayoutData layoutData)
        {
            AnalysisSettings = analysisSettings;
            LayoutData = layoutData;
        }

        public IList<IAnalysisSettings> AnalysisSettings { get; private set; }

        public ResultWindowsLayoutData LayoutData { get; set; }
    }
}
