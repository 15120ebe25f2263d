/*
 * Holds three string settings for a test segment: DUT type, RF test port and audio port. All three
 * are marked hidden from display. Each setter stores the value and raises a property-change
 * notification only when the new value differs from the stored one. The constructor gives the base
 * the name "Test" and starts every field as an empty string.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{ 
    public class DutTypeRealation : BaseSegment
    {
        private string _DutType;
        /// <summary>
        /// ＤＵＴタイプ
        /// </summary>
        [DoNotDisplay]
        public string DutType
        {
            get { return _DutType; }
            set
            {
                // Equals is called on the stored field rather than on the incoming value, so this
                // comparison needs _DutType to be non-null.
                if (!_DutType.Equals(value))
                {
                    _DutType = value;
                    this.OnPropertyChanged(() => DutType);
                }
            }
        }

        private string _RfTestPort;
        /// <summary>
        /// RFテストポート
        /// </summary>
        [DoNotDisplay]
        public string RfTestPort
        {
            get { return _RfTestPort; }
            set
            {
                if (_RfTestPort != value)
                {
                    _RfTestPort = value;
                    this.OnPropertyChanged(() => RfTestPort);
                }
            }
        }

        private string _AudioPort;
        /// <summary>
        /// オーディオポート
        /// </summary>
        [DoNotDisplay]
        public string AudioPort
        {
            get { return _AudioPort; }
            set
            {
                if (_AudioPort != value)
                {
                    _AudioPort = value;
                    this.OnPropertyChanged(() => AudioPort);
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DutTypeRealation()
            : base("Test")
        {
            // Starting from empty strings rather than null gives the DutType setter a non-null
            // field to call Equals on.
            _DutType = "";
            _RfTestPort = "";
            _AudioPort = "";
        }

    }

}
