/*
 * Data types for FM audio tones. ToneInfo is a plain record of one tone's number, on/off state,
 * frequency, deviation and level. FrequencySpanRealation is a bindable segment that carries a
 * single frequency span and notifies on change.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
	#region *** ToneInfo ***
	public class ToneInfo
	{
        public ToneInfo() { }
		//-------------------- Pn.SEG1
		public Int32 ToneNumber { get; set; }
		
		public OnOffSelector Tone { get; set; }    
		
		public Double Frequency { get; set; }   
		//unit= "Hz"
		
		public Double Deviation { get; set; }   
		//unit= "kHz"
		
		public Double ToneLevel { get; set; }   
		//unit= "dBm"
	}
	#endregion

	
	#region *** FrequencySpanRealation ***
	public class FrequencySpanRealation : BaseSegment
	{
		double _FrequencySpan ;
		public FrequencySpanRealation() : base("Test") {
			// The span starts at zero until a caller assigns one.
			_FrequencySpan = 0;
		}
		
		[DoNotDisplay]
		public double FrequencySpan
		{
			get => _FrequencySpan;
			// Notification fires only on an actual change, so assigning the current value again
			// does nothing.
			set { if (_FrequencySpan != value) {
                  _FrequencySpan = value;
                   OnPropertyChanged(() => FrequencySpan); }
            }
		}
    }
    #endregion
}
