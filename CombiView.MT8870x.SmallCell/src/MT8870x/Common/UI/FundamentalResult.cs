/*
 * Holds one measured quantity's current, average, maximum, minimum, limits and pass verdict, plus
 * two optional text values stored under fixed keys. SetResults first clears every numeric field to
 * NaN, so any argument left out reads as NaN afterwards. Set3Results fills only average, maximum
 * and minimum, taking them from three consecutive list entries.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class FundamentalResult : NumericResult
    {
        private const string RdsData = "RDS_DATA";
        private const string RdsDetail = "RDS_DETAIL";
        private Dictionary<string, string> _RdsValues = new Dictionary<string, string>();

        /// <summary>
        /// The format defaults to two decimals; for example, 3.14159 under "{0:F2}" shows as 3.14.
        /// </summary>
        public FundamentalResult(string name, string format = "{0:F2}")
            : base(name)
        {
            FormatString = format;
        }

        /// <summary>
        /// Leaves the stored RDS text values untouched.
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

        /// <summary>
        /// テストの合否判定の結果データ
        /// </summary>
        /// <param name="current">Current result.</param>
        /// <param name="average">Average result.</param>
        /// <param name="maximum">Maximum result.</param>
        /// <param name="minimum">Minimum result.</param>
        /// <param name="lowerLimit">Lower Limit.</param>
        /// <param name="upperLimit">Upper Limit.</param>
        /// <param name="passed">The "Pass" judge the result.</param>
        public void SetResults(double current = double.NaN,
            double average = double.NaN,
            double maximum = double.NaN,
            double minimum = double.NaN,
            double lowerLimit = double.NaN,
            double upperLimit = double.NaN,
            bool? passed = null,
            string rdsData = "",
            string rdsDetail = "")
        {
            ResetAll();
            Current = current;
            Average = average;
            Maximum = maximum;
            Minimum = minimum;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            Passed = passed;
            // An empty string keeps the previous RDS value, because ResetAll does not clear these
            // values. A null argument throws on Length.
            if (0 < rdsData.Length)
            {
                SetRdsData(rdsData);
            }
            if (0 < rdsDetail.Length)
            {
                SetRdsDetail(rdsDetail);
            }
        }

        private void _SetValue(string key, string value)
        {
            // Removing first lets Add overwrite an existing key instead of raising
            // ArgumentException for the duplicate.
            if (_RdsValues.ContainsKey(key))
                _RdsValues.Remove(key);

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
        /// 要素数3の配列から3つの結果を取り出す
        /// </summary>
        /// <param name="list">List.</param>
        /// <param name="startIndex">Average index, maximum index, minimum index</param>
        public void Set3Results(List<double> list, int startIndex)
        {
            // Requires startIndex + 2 to be below list.Count, or the indexing throws. Example:
            // list [1.0, 2.5, 3.0, 0.5] with startIndex 1 sets average 2.5, maximum 3.0 and
            // minimum 0.5, while current and both limits become NaN and Passed becomes null.
            double average = list[startIndex];
            double maximum = list[startIndex + 1];
            double minimum = list[startIndex + 2];
            SetResults(average: average, maximum: maximum, minimum: minimum);
        }
    }
}
