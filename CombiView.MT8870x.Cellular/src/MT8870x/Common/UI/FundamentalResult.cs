/*
 * A numeric result row holding current, average, maximum, minimum, limits and pass state. It also
 * stores optional RDS data and RDS detail strings in a private dictionary. NaN and null mark a
 * missing value. SetResults and Set3Results replace the numeric values as a whole.
 */
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
	public class FundamentalResult : Rendalor.SELNOVAN.CombiView.Data.NumericResult
	{
		private const string RdsData = "RDS_DATA";
		private const string RdsDetail = "RDS_DETAIL";
		/// <summary>
		/// Holds at most two entries, keyed by RdsData and RdsDetail. Setting a key again
		/// overwrites its value.
		/// </summary>
		private Dictionary<string, string> _RdsValues = new Dictionary<string, string>();

		/// <summary>
		/// The default format shows two decimals, for example 3.14159 as "3.14".
		/// </summary>
		public FundamentalResult(string name, string format = "{0:F2}") : base(name)
		{
			this.FormatString = format;
		}

		public void ResetAll()
		{
			Current = double.NaN;
			Average = double.NaN;
			Maximum = double.NaN;
			Minimum = double.NaN;
			LowerLimit = double.NaN;
			UpperLimit = double.NaN;
			Passed = null;
		}

		/// <summary>
		/// Every numeric value and the pass state are replaced, and omitted arguments become NaN or
		/// null. RDS strings are stored only when non-empty. ResetAll does not clear the
		/// dictionary, so an empty string keeps the earlier RDS value.
		/// </summary>
		public void SetResults(
			double current = double.NaN,
			double average = double.NaN,
			double maximum = double.NaN,
			double minimum = double.NaN,
			double lowerLimit = double.NaN,
			double upperLimit = double.NaN,
			bool? passed = null,
			string rdsData = "",
			string rdsDetail = ""
			)
		{
			ResetAll();
			Current = current;
			Average = average;
			Maximum = maximum;
			Minimum = minimum;
			LowerLimit = lowerLimit;
			UpperLimit = upperLimit;
			Passed = passed;
			if (0 < rdsData.Length)
			{
				SetRdsData(rdsData);
			}
			if (0 < rdsDetail.Length)
			{
				SetRdsDetail(rdsDetail);
			}
		}

		/// <summary>
		/// Remove then Add lets repeated sets overwrite instead of throwing on a duplicate key.
		/// </summary>
		private void _SetValue(string key, string value)
		{
			if (_RdsValues.ContainsKey(key))
			{
				_RdsValues.Remove(key);
			}
			_RdsValues.Add(key, value);
		}
		public void SetRdsData(string value)
		{
			_SetValue(RdsData, value);
		}
		public void SetRdsDetail(string value)
		{
			_SetValue(RdsDetail, value);
		}

		/// <param name="startIndex">0,3,6,9...</param>
		public void Set3Results(List<double> list, int startIndex)
		{
			var average = list[startIndex];
			var maximum = list[startIndex + 1];
			var minimum = list[startIndex + 2];
			SetResults(
				double.NaN,
				average,
				maximum,
				minimum,
				double.NaN,
				double.NaN,
				null);

		}
	}
}
