/*
 * Holds one RDS data row, a data string and a detail string, for a result view. Each column name
 * comes from its attribute. Every setter raises a change notification so bound displays refresh.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.UI;

    public class RdsDataResult : BaseMeasurementResult
    {
        private const string DataColumnName = "Data (hex)";
        private const string DetailColumnName = "Detail";

        private string _Data;
        [DisplayedMeasurementResultValue(DataColumnName)]
        public string Data
        {
            get { return this._Data; }
            set
            {
                this._Data = value;
                this.OnPropertyChanged(() => this.Data);
            }
        }

        private string _Detail;
        [DisplayedMeasurementResultValue(DetailColumnName)]
        public string Detail
        {
            get { return this._Detail; }
            set
            {
                this._Detail = value;
                this.OnPropertyChanged(() => this.Detail);
            }
        }

        public RdsDataResult(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Both values default to empty, so calling this with no arguments clears the row.
        /// </summary>
        public void SetResults(string data = "", string detail = "")
        {
            Data = data;
            Detail = detail;
        }

        public void ResetAll()
        {
            // Clears both columns to empty strings, raising two change notifications.
            SetResults();
        }
    }
}
