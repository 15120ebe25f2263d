/*
 * Holds one numeric measurement result (current, average, maximum, minimum, limits and pass state)
 * plus two optional named text values kept in a dictionary. SetResults clears every numeric field
 * before it writes new ones, so any argument left out becomes NaN, or null for the pass state.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class FundamentalResult : NumericResult
    {
        private const string RdsData = "RDS_DATA";
        private const string RdsDetail = "RDS_DETAIL";
        /// <summary>
        /// Holds at most one value per key; _SetValue replaces an existing entry instead of adding
        /// a second one.
        /// </summary>
        private Dictionary<string, string> _RdsValues = new Dictionary<string, string>();

        /// <summary>
        /// Values are shown with two decimals unless another format is given.
        /// </summary>
        public FundamentalResult(string name, string format = "{0:F2}")
            : base(name)
        {
            FormatString = format;
        }

        #region public method
        /// <summary>
        /// value in all initialized
        /// </summary>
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

        public void SetResults(double current = double.NaN, double average = double.NaN, double maximum = double.NaN,
         double minimum = double.NaN, double lowerLimit = double.NaN, double upperLimit = double.NaN, bool? passed = null,
         string rdsData = "", string rdsDetail = "")
        {
            ResetAll();

            Current = current;
            Average = average;
            Maximum = maximum;
            Minimum = minimum;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            Passed = passed;

            // Empty strings leave any earlier RDS values in place, because ResetAll does not clear
            // the dictionary.
            if (0 < rdsData.Length)
            {
                this.SetRdsData(rdsData);
            }
            if (0 < rdsDetail.Length)
            {
                this.SetRdsDetail(rdsDetail);
            }
        }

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

        /// <summary>
        /// Reads three consecutive values in the order average, maximum, minimum; with list
        /// [a,b,c,d,e] and startIndex 2 this gives avg=c, max=d, min=e. startIndex+2 must be a
        /// valid index, or the indexer throws ArgumentOutOfRangeException. Current, both limits and
        /// the pass state are reset.
        /// </summary>
        public void Set3Results(List<double> list, int startIndex)
        {
            double avg = list[startIndex];
            double max = list[startIndex + 1];
            double min = list[startIndex + 2];
            SetResults(double.NaN, avg, max, min, double.NaN, double.NaN);
        }
        #endregion
    }
}
