namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;
	using System.ComponentModel;

	/// <summary>Filename information returned from the ARB:PATLIST? command.</summary>
	[TypeConverter(typeof(ArbWaveformPatternInfoTypeConverter))]  
	public class ArbWaveformPatternInfo
	{
		internal ArbWaveformPatternInfo(string[] values)
        {
			// Removes surrounding double quotes only, so "wave.bin" becomes wave.bin.
			Filename = values[0].Trim(new char[] { '\"' } ); // strip off quotes
			// Parse throws on a non-numeric group number or length instead of returning a default.
			GroupNumber = Int32.Parse(values[1]);
			Length = Int32.Parse(values[2]);
        }

		/// <summary>Returns the full file path used to reference the waveform pattern</summary>
		/// <value>string</value>
		public string Filename
		{ get; private set; }

		/// <summary>Returns the group number that will be assigned to the waveform pattern</summary>
		/// <value>Int32</value>
		public Int32 GroupNumber
		{ get; private set; }

		/// <summary>Returns the number of elements in the waveform pattern</summary>
		/// <value>Int32</value>
		public Int32 Length
		{ get; private set; }
	}
}
