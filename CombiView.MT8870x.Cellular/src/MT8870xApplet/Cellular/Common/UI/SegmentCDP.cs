/*
 * Defines a code domain power segment whose Walsh code length combo box lists 2 to 16, plus 32
 * when the C2K list is requested. It also defines a single-column measurement result that holds
 * one status string. The segment parses the selected text back into an int. The result raises a
 * change notification on each set or reset.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class SegmentCDP : BaseSegment
    {
        #region Spacific
        public SpecificAnalysisControl WalshCodelength { get; set; }


        #endregion
        public SegmentCDP(bool isC2k = true) : base("Code Domain Power")
        {
            // The combo box is created empty, and the items are added below depending on isC2k.
            WalshCodelength = Ar2ComboBox.Create("Walsh Code length");

            // C2000 sets up a list of 2, 4, 8, 16, 32
            // Select a 1xEV-DO, list 2, 4,8, and 16
            if (isC2k)
            {
                WalshCodelength.AddItems("2", "4", "8", "16", "32");
            }
            else
            {
                WalshCodelength.AddItems("2", "4", "8", "16");
                
            }
            WalshCodelength.SelectFirstItem();
        }

        #region Spacific Method
        public int WalshCodelengthSelectedValue()
        {
            // The selected item's text is parsed, so "16" gives 16. Every listed item is a numeric
            // string.
            return int.Parse(WalshCodelength.SelectedValue().ToString());
        }
        #endregion
    }

    public class MeasurementResultStatus : BaseMeasurementResult
    {
        private const string HeaderStatus = "Status";

        #region Propertys
        private string _Status;
        [DisplayedMeasurementResultValue(HeaderStatus)]
        public string Status
        {
            get { return _Status; }
            // Only SetResults and ResetAll change the status. Each assignment notifies, even when
            // the value is unchanged.
            private set
            {
                _Status = value;
                OnPropertyChanged(() => Status);
            }
        }
        #endregion
        /// <summary>
        /// Calling it with no argument clears the status to null, the same as ResetAll.
        /// </summary>
        public void SetResults(string status = null)
        {
            Status = status;
        }

        public void ResetAll()
        {
            Status = null;
        }

        public MeasurementResultStatus(string labelformat) : base(string.Format(labelformat))
        {
            // Registers "{0}" under the Status header, so the status string is shown as it is.
            ColumnFormats.Add(HeaderStatus, "{0}");
        }
    }
}
