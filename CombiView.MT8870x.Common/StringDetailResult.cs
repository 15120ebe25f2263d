/*
 * Result row with one text column, "Detail". The setter is public and raises a change notice. A
 * reset stores an empty string, not null, so a cleared cell still holds text.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// One text result row (a name and its detail text) of a StringDetailResultContainer.
    /// </summary>
    public class StringDetailResult : BaseMeasurementResult
    {
        private const string DetailColumnName = "Detail";
        private string _Detail;

        public StringDetailResult(string name) : base(name) { }

        [DisplayedMeasurementResultValue(DetailColumnName)]
        public string Detail
        {
            get { return _Detail; }
            set { _Detail = value; OnPropertyChanged(() => Detail); }
        }

        public void SetResults(string detail = "")
        {
            Detail = detail;
        }

        public void ResetAll()
        {
            SetResults("");
        }
    }
}
