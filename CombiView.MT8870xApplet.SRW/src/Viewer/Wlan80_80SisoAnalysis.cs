using System.Collections.Generic;
using System.Collections.ObjectModel;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{    
    /// <summary>
    /// Analysis class providing analysis configuration settings for Wlan 80_80 SISO Analysis.
    /// </summary>
    public abstract class Wlan80_80SisoAnalysis : Wlan80_80Analysis
    {      
        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80_80SisoAnalysis"/> class.
        /// </summary>
        /// <param name="name">Name of Analysis.</param>
        /// <param name="wlan80_80Segment">80_80 segment instance.</param>
        public Wlan80_80SisoAnalysis(string name, Wlan80_80BaseSegment wlan80_80Segment)
           : base(name, wlan80_80Segment)
        {            
        }

        /// <summary>
        /// Gets the analysis settings that are paired with this analysis
        /// </summary>
        [DoNotDisplay]
        public override ReadOnlyCollection<IAnalysisSettings> LinkedSettings
        {
            get
            {
                // A new list is built on each read and holds only PairedSettings. A SISO analysis
                // therefore has exactly one linked settings object, and callers never share a
                // collection instance.
                return new ReadOnlyCollection<IAnalysisSettings>(new List<IAnalysisSettings>() { this.PairedSettings });                
            }
        }        
    }
}
