/*
 * Holds one measured quantity: current, average, maximum, minimum, lower and upper limits, and a
 * pass flag, plus two text entries stored under fixed keys. SetResults first resets every numeric
 * field to NaN and Passed to null, then writes all its arguments, so any omitted argument ends up
 * NaN or null. The two text entries are stored only when non-empty and are left untouched by
 * ResetAll, so a blank argument keeps the earlier text.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.Extensions;
using Rendalor.SELNOVAN.Instrument.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class FundamentalResult : NumericResult
    {
        /// <summary>
        /// Keyed only by the RdsData and RdsDetail constants, so it holds at most two entries.
        /// </summary>
        private Dictionary<String, String> _RdsValues = new Dictionary<String, String>();
        private const String RdsData = "RDS_DATA";
        private const String RdsDetail = "RDS_DETAIL";
        public FundamentalResult(String name, String format = "{0:F2}")
            : base(name)
        {
            // The format defaults to "{0:F2}" when the caller passes none.
            base.FormatString = format;
        }

        public void ResetAll()
        {
            base.Current = Double.NaN;
            base.Average = Double.NaN;
            base.Maximum = Double.NaN;
            base.Minimum = Double.NaN;
            base.LowerLimit = Double.NaN;
            base.UpperLimit = Double.NaN;
            base.Passed = (Boolean?)null;
        }

        public void SetResults(Double current = Double.NaN,
            Double average = Double.NaN,
            Double maximum = Double.NaN,
            Double minimum = Double.NaN,
            Double lowerLimit = Double.NaN,
            Double upperLimit = Double.NaN,
            Boolean? passed = null,
            string rdsData = "",
            string rdsDetail = "")
        {
            ResetAll();
            base.Current = current;
            base.Average = average;
            base.Maximum = maximum;
            base.Minimum = minimum;
            base.LowerLimit = lowerLimit;
            base.UpperLimit = upperLimit;
            base.Passed = passed;
            // An empty string skips the store, keeping whatever text was set before, since
            // ResetAll does not touch this dictionary.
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
        /// Remove then Add acts as an overwrite; Add alone would throw ArgumentException for a key
        /// already present.
        /// </summary>
        private void _SetValue(String key, String value)
        {
            if(_RdsValues.ContainsKey(key))
            {
                _RdsValues.Remove(key);
            }

            _RdsValues.Add(key, value);
        }

        public void SetRdsData(String value)
        {
            _SetValue(RdsData, value);
        }

        public void SetRdsDetail(String value)
        {
            _SetValue(RdsDetail, value);
        }

        /// <summary>
        /// Reads average, maximum and minimum from three consecutive slots, e.g. startIndex 2 takes
        /// list[2], list[3], list[4]; current and limits become NaN and Passed null. startIndex + 2
        /// must be below list.Count or indexing throws ArgumentOutOfRangeException.
        /// </summary>
        public void Set3Results(List<Double> list, int startIndex)
        {
            var ave = list[startIndex];
            var max = list[startIndex + 1];
            var min = list[startIndex + 2];
            SetResults(Double.NaN, ave, max, min);
        }
    }
}
