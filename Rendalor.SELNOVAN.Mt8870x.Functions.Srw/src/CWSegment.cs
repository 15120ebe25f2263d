/*
 * Defines the capture segment for the CW wireless standard. Built with a driver, it attaches
 * power, frequency and spectral profile measurements, and it exposes the power and frequency
 * measurements as typed properties.
 */
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	[Serializable]
	[SegmentTypeInfo("CW",Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard.CW)]
	public class CWSegment : CaptureSegment
	{
		#region Fields
		private const double defaultFrequencyMHz = 2412.0f;
		#endregion

		#region Constructors
		/// <summary>
		/// This parameterless form adds no measurements and only sets the default frequency.
		/// </summary>
		public CWSegment() 
		{
			DefaultFrequencyMHz = defaultFrequencyMHz;
		}

		/// <summary>
		/// The measurements are added after the base constructor has run, so each measurement is
		/// given a segment that is already set up.
		/// </summary>
		public CWSegment(Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) :
			base(mt8870xSrw, mt8870xOptions, container, false)
		{
			AddMeasurement(new CWPowerMeasurement(mt8870xSrw,this));
			AddMeasurement(new CWFrequencyMeasurement(mt8870xSrw,this));
			AddMeasurement(new CWSpectralProfileMeasurement(mt8870xSrw,this));

			DefaultFrequencyMHz = defaultFrequencyMHz;
		}
		#endregion

		#region Properties
		[System.Xml.Serialization.XmlIgnore]
		public CWPowerMeasurement PowerMeasurement
		{
			get
			{
				// The as cast returns null, rather than throwing, when the stored measurement is
				// not a CWPowerMeasurement.
				return Measurement("CWPowerMeasurement") as CWPowerMeasurement;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public CWFrequencyMeasurement FrequencyMeasurement
		{
			get
			{
				return Measurement("CWFrequencyMeasurement") as CWFrequencyMeasurement;
			}
		}
		#endregion

		#region Methods
		#endregion
	}
}
