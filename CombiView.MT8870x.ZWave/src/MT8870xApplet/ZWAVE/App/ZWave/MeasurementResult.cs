/*
 * Turns two comma-separated reply strings into numeric measurement values. The first reply
 * supplies average and maximum values for frequency error, transmit power and several deviation
 * figures, and the second supplies two burst counts. Both constructors call Initialize first, so
 * any value a reply cannot supply stays at zero.
 */
using System;
using System.Globalization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave
{
    class MeasurementResult
    {
		/// <summary>
		/// Each measured quantity comes as a pair, with the average first and the maximum second,
		/// in the same order the reply lists them.
		/// </summary>
		public double FrequencyError_Hz_ave;
		public double FrequencyError_Hz_max;
		public double FrequencyError_ppm_ave;
		public double FrequencyError_ppm_max;
		public double TxPower_dBm_ave;
		public double TxPower_dBm_max;
		public double DeviationAverage_kHz_ave;
		public double DeviationAverage_kHz_max;
		public double DeviationPeak_p1_kHz_ave;
		public double DeviationPeak_p1_kHz_max;
		public double DeviationPeak_m1_kHz_ave;
		public double DeviationPeak_m1_kHz_max;
		public double DeviationPeakToPeak_kHz_ave;
		public double DeviationPeakToPeak_kHz_max;
		public int SettingBurstCount;
		public int DetectionBurstCount;

        public MeasurementResult(PanelZWave p, string visaResult1, string visaResult2)
        {
            Initialize();

			// ix walks the reply's fields in order, and each parse consumes one field and advances
			// it.
			int ix = 0;
			string[] list = visaResult1.Split(',');
			// A reply with fewer than 20 fields leaves all these values at zero. Parse uses the
			// invariant culture and throws on a non-numeric field.
			if (list.Length >= 20) {
				FrequencyError_Hz_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				FrequencyError_Hz_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				FrequencyError_ppm_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				FrequencyError_ppm_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				TxPower_dBm_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				TxPower_dBm_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				// Fields 6 and 7 (zero-based) are skipped unread, so the deviation values come
				// from fields 8 to 15. Only these 16 fields are read, and anything from field 16
				// onward is ignored.
				ix++;
				ix++;
				DeviationAverage_kHz_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationAverage_kHz_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationPeak_p1_kHz_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationPeak_p1_kHz_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationPeak_m1_kHz_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationPeak_m1_kHz_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationPeakToPeak_kHz_ave = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
				DeviationPeakToPeak_kHz_max = double.Parse(list[ix], CultureInfo.InvariantCulture);  ix++;
			}

			/* Get the number of captured packets. */
			ix = 0;
			list = visaResult2.Split (',');
			if (list.Length >= 2) {
				// These parses pass no culture, so they use the current culture, and a non-integer
				// field throws. A reply with fewer than two fields leaves both counts at zero.
				SettingBurstCount = int.Parse (list [ix]);  ix++;
				DetectionBurstCount = int.Parse (list [ix]);  ix++;
			}
        }

		/// <summary>
		/// Builds an all-zero result.
		/// </summary>
		public MeasurementResult()
		{
			Initialize();
		}

        /// <summary>
        /// Sets every value to zero. Being public, it can also reset an existing instance.
        /// </summary>
        public void Initialize()
        {
			FrequencyError_Hz_ave = 0.0;
			FrequencyError_Hz_max = 0.0;
			FrequencyError_ppm_ave = 0.0;
			FrequencyError_ppm_max = 0.0;
			TxPower_dBm_ave = 0.0;
			TxPower_dBm_max = 0.0;
			DeviationAverage_kHz_ave = 0.0;
			DeviationAverage_kHz_max = 0.0;
			DeviationPeak_p1_kHz_ave = 0.0;
			DeviationPeak_p1_kHz_max = 0.0;
			DeviationPeak_m1_kHz_ave = 0.0;
			DeviationPeak_m1_kHz_max = 0.0;
			DeviationPeakToPeak_kHz_ave = 0.0;
			DeviationPeakToPeak_kHz_max = 0.0;
			SettingBurstCount = 0;
			DetectionBurstCount = 0;
        }
    }
}
