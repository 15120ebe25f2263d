/*
 * A segment titled "Spectrum(Graph)" that declares no properties, so its state, settings and
 * instrument-load methods have nothing to do.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
	public class SegmentGraphSpectrum : BaseSegment
	{
		public SegmentGraphSpectrum()
			: base("Spectrum(Graph)")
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
