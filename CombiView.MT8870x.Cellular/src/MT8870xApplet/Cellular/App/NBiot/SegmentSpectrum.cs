/*
 * Defines the NBiot "Spectrum" segment, which carries only a title: it has no properties, and its
 * state, settings and instrument-load methods have empty bodies.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentSpectrum : BaseSegment
    {
        //UI Properties


        //UI Status Properties


        //Script Properties


        //N-API Properties


        //Constructor and Destructor
        public SegmentSpectrum()
            : base("Spectrum")
        {
        }

        public override void SetPropertyStateColor()
        {
        }

        public override void InitPropertyState()
        {
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
        }
    }
}
