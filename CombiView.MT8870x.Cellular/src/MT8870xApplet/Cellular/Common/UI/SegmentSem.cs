/*
 * Holds six spectrum emission mask limits as numeric properties and reloads them from the
 * instrument. Each setter stores a value and raises OnPropertyChanged only when the value differs
 * from the stored one. LoadInstrumentInfo queries five template offsets by index and then the
 * lower limit, in that order. It stops at the first query that fails. Each property has a paired
 * State flag: InitPropertyState resets the flags to true, and SetPropertyStateColor hands each
 * flag over together with its property.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class SegmentSem : BaseSegment
    {

        /// <summary>
        /// Backing field for the first offset limit; the five properties below follow the same
        /// field, setter and flag pattern.
        /// </summary>
        private double _Rbw2d5MHzto30k;
        /// <summary>
        /// DisplayedText gives the label text, with units, shown for this value instead of the
        /// property name.
        /// </summary>
        [ReNaming(DisplayedText = "2.5MHz RBW30k Offset Limit(dBc)")]
        [NumericEntry(1, 1)]
        public double Rbw2d5MHzto30k
        {
            get { return _Rbw2d5MHzto30k; }
            set
            {
                // Exact double comparison: a reload that parses to the same value raises no
                // notification, while any difference, however small, does.
                if (_Rbw2d5MHzto30k != value)
                {
                    _Rbw2d5MHzto30k = value;
                    OnPropertyChanged(() => Rbw2d5MHzto30k);
                }
            }
        }
        /// <summary>
        /// State flag for this limit, handed to SetPropertyStateColor together with the property.
        /// </summary>
        public bool Rbw2d5MHzto30kState = true;


        private double _Rbw3d5MHzto30k;
        [ReNaming(DisplayedText = "3.5MHz RBW30k Offset Limit(dBc)")]
        [NumericEntry(1, 1)]
        public double Rbw3d5MHzto30k
        {
            get { return _Rbw3d5MHzto30k; }
            set
            {
                if (_Rbw3d5MHzto30k != value)
                {
                    _Rbw3d5MHzto30k = value;
                    OnPropertyChanged(() => Rbw3d5MHzto30k);
                }
            }
        }
        public bool Rbw3d5MHzto30kState = true;


        private double _Rbw3d5MHzto1M;
        [ReNaming(DisplayedText = "3.5MHz RBW1M Offset Limit(dBc)")]
        [NumericEntry(1, 1)]
        public double Rbw3d5MHzto1M
        {
            get { return _Rbw3d5MHzto1M; }
            set
            {
                if (_Rbw3d5MHzto1M != value)
                {
                    _Rbw3d5MHzto1M = value;
                    OnPropertyChanged(() => Rbw3d5MHzto1M);
                }
            }
        }
        public bool Rbw3d5MHzto1MState = true;


        private double _Rbw7d5MHzto1M;
        [ReNaming(DisplayedText = "7.5MHz RBW1M Offset Limit(dBc)")]
        [NumericEntry(1, 1)]
        public double Rbw7d5MHzto1M
        {
            get { return _Rbw7d5MHzto1M; }
            set
            {
                if (_Rbw7d5MHzto1M != value)
                {
                    _Rbw7d5MHzto1M = value;
                    OnPropertyChanged(() => Rbw7d5MHzto1M);
                }
            }
        }
        public bool Rbw7d5MHzto1MState = true;


        private double _Rbw8d5MHzto1M;
        [ReNaming(DisplayedText = "8.5MHz RBW1M Offset Limit(dBc)")]
        [NumericEntry(1, 1)]
        public double Rbw8d5MHzto1M
        {
            get { return _Rbw8d5MHzto1M; }
            set
            {
                if (_Rbw8d5MHzto1M != value)
                {
                    _Rbw8d5MHzto1M = value;
                    OnPropertyChanged(() => Rbw8d5MHzto1M);
                }
            }
        }
        public bool Rbw8d5MHzto1MState = true;


        private double _MaskTemplateLowerLimit;
        [ReNaming(DisplayedText = "Mask Template Lower Limit(dBm)")]
        [NumericEntry(1, 1)]
        public double MaskTemplateLowerLimit
        {
            get { return _MaskTemplateLowerLimit; }
            set
            {
                if (_MaskTemplateLowerLimit != value)
                {
                    _MaskTemplateLowerLimit = value;
                    OnPropertyChanged(() => MaskTemplateLowerLimit);
                }
            }
        }
        public bool MaskTemplateLowerLimitState = true;



        /// <summary>
        /// The optional name is passed to the base as the segment title, so these limits can appear
        /// under another heading.
        /// </summary>
        public SegmentSem(string name = "Spectrum Emission Mask")
            : base(name)
        {
        }


        public void LoadInstrumentInfo()
        {
            // The queries run one after another in a fixed order, and the first failure returns at
            // once. Properties already set keep their new values, and the rest keep their old
            // ones. For example, if "SEM_TEMPLATE? 3" fails, Rbw2d5MHzto30k and Rbw3d5MHzto30k are
            // updated, while Rbw3d5MHzto1M and everything after it stay unchanged.
            bool ret = true;
            string respond = "";

            ret = VisaMain.Query("SEM_TEMPLATE? 1", out respond);
            if (ret != true)
                return;

            // double.Parse follows the invariant culture and throws on an empty or non-numeric
            // reply, which ends the load partway through.
            Rbw2d5MHzto30k = double.Parse(respond, CultureInfo.InvariantCulture);

            // Template indices 1 to 5 fill the five offset properties in the order they are
            // declared; index 2 gives the 3.5 MHz, 30k RBW limit.
            ret = VisaMain.Query("SEM_TEMPLATE? 2", out respond);
            if (ret != true)
                return;

            Rbw3d5MHzto30k = double.Parse(respond, CultureInfo.InvariantCulture);

            ret = VisaMain.Query("SEM_TEMPLATE? 3", out respond);
            if (ret != true)
                return;

            Rbw3d5MHzto1M = double.Parse(respond, CultureInfo.InvariantCulture);

            ret = VisaMain.Query("SEM_TEMPLATE? 4", out respond);
            if (ret != true)
                return;

            Rbw7d5MHzto1M = double.Parse(respond, CultureInfo.InvariantCulture);

            ret = VisaMain.Query("SEM_TEMPLATE? 5", out respond);
            if (ret != true)
                return;

            Rbw8d5MHzto1M = double.Parse(respond, CultureInfo.InvariantCulture);

            // The lower limit has its own query with no index, so it is read last, after all five
            // template values.
            ret = VisaMain.Query("SEM_LLIMIT?", out respond);
            if (ret != true)
                return;

            MaskTemplateLowerLimit = double.Parse(respond, CultureInfo.InvariantCulture);

        }

        /// <summary>
        /// Pairs each property with its own flag. A new limit added to this class also needs a line
        /// here and one in InitPropertyState.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => Rbw2d5MHzto30k, Rbw2d5MHzto30kState);
            SetPropertyStateColor(() => Rbw3d5MHzto30k, Rbw3d5MHzto30kState);
            SetPropertyStateColor(() => Rbw3d5MHzto1M, Rbw3d5MHzto1MState);
            SetPropertyStateColor(() => Rbw7d5MHzto1M, Rbw7d5MHzto1MState);
            SetPropertyStateColor(() => Rbw8d5MHzto1M, Rbw8d5MHzto1MState);
            SetPropertyStateColor(() => MaskTemplateLowerLimit, MaskTemplateLowerLimitState);
        }

        /// <summary>
        /// Sets every flag back to true, the same value the field initializers give, so the
        /// colouring starts from its initial state.
        /// </summary>
        public override void InitPropertyState()
        {
            Rbw2d5MHzto30kState = true;
            Rbw3d5MHzto30kState = true;
            Rbw3d5MHzto1MState = true;
            Rbw7d5MHzto1MState = true;
            Rbw8d5MHzto1MState = true;
            MaskTemplateLowerLimitState = true;
        }


    };



}
