namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using System;
    using System.Collections.Generic;
    
    using Rendalor.SELNOVAN.CombiView.Data;

    //
    // An analysis result class that supports the FundamentalContainer class.
    //
    public class FundamentalResult : NumericResult
    {
        //
        // Constructor.
        //
        // PARAM:name
        // A string displayed to the top of the tooltip.
        //
        // PARAM:format
        // A string displayed to the first row of the tooltip.
        //
        public FundamentalResult(string name, string format="{0:F2}") : base(name)
        {
            FormatString = format;
        }

        //
        // Clears all measurement readings.
        //
        public void ResetAll()
        {
            Current        = System.Double.NaN;
            Average        = System.Double.NaN;
            Maximum        = System.Double.NaN;
            Minimum        = System.Double.NaN;
            LowerLimit     = System.Double.NaN;
            UpperLimit     = System.Double.NaN;
            Passed         = null;
        }

        //
        // Registers measurement values and PASS FAIL determination results.
        //
        public void SetResults(
            double current=double.NaN,
            double average=double.NaN,
            double maximum=double.NaN,
            double minimum=double.NaN,
            double lowerLimit=double.NaN,
            double upperLimit=double.NaN,
            bool? passed=null,
            string rdsData="", 
            string rdsDetail="" )
        {
            ResetAll();

            Current    = current;
            Average    = average;
            Maximum    = maximum;
            Minimum    = minimum;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            Passed     = passed;

            if (0 < rdsData.Length) SetRdsData(rdsData);
            if (0 < rdsDetail.Length) SetRdsDetail(rdsDetail);
        }

        #region RDS_DATA & RDS_DETAIL
        private const string RdsData = "RDS_DATA";
        private const string RdsDetail = "RDS_DETAIL";
        private Dictionary<string,string> _RdsValues = new Dictionary<string, string>();

        private void _SetValue(string key, string value)
        {
            if (_RdsValues.ContainsKey(key)) _RdsValues.Remove(key);
            _RdsValues.Add(key, value);
        }

        public void SetRdsData( string value)
        {
            _SetValue(RdsData, value);
        }

        public void SetRdsDetail(string value)
        {
            _SetValue(RdsDetail, value);
        }

        #endregion

        //
        // Registers measurement values corresponding to Average, Maximum, and Minimum.
        //
        // PARAM:list
        // List that stores measurement values that return values in csv format to SCPI command.
        //
        // PARAM:startIndex
        // Index corresponding to Average in the list.
        //
        public void Set3Results(List<double> list, int startIndex)
        {
            double avg = list[startIndex];
            double max = list[startIndex+1];
            double min = list[startIndex+2];
            SetResults(average:avg, maximum:max, minimum:min);
        }
    }

}
