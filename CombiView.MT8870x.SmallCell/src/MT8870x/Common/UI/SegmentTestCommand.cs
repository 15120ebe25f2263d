/*
 * Lets the user type a raw instrument command and send it through VisaMain. Text containing '?' is
 * sent as a query and the reply goes to QueryResponse; any other text is written. The
 * Command/Query field is then colored by outcome. If anything throws, the instrument's error queue
 * is read into QueryResponse and the field is marked failed.
 */
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentTestCommand : BaseSegment
    {
        public SegmentTestCommand()
            : base("Test Command")
        {
        }

        private string _CommandText;
        [ReNamingAttribute(DisplayedText = "Command/Query")]
        public string CommandText
        {
            get
            {
                return _CommandText;
            }
            set
            {
                _CommandText = value;
                OnPropertyChanged(() => CommandText);
            }
        }
        
        [ReNamingAttribute(DisplayedText = "Send")]
        public ICommand SendButton
        {
            get
            {
                // A new GeneralButtonCommand bound to _SendCommand is built every time this
                // property is read.
                return new GeneralButtonCommand(new System.Action(_SendCommand));
            }
        }

        private string _Respose;
        public string QueryResponse
        {
            set
            {
                // PropertyChanged is raised only when the text actually changes.
                if (_Respose != value)
                {
                    _Respose = value;
                    OnPropertyChanged(() => QueryResponse);
                }
            }
            get
            {
                return _Respose;
            }
        }

        private void _SendCommand()
        {
            // Starts true so that the query path, which leaves it untouched, is treated as success
            // unless it throws.
            bool ret = true;
            try
            {
                // A '?' anywhere in the text picks the query path. For example, ":FREQ?" is
                // queried and ":FREQ 1E9" is written.
                if (CommandText.Contains("?"))
                {
                    this.QueryResponse = VisaMain.Query(CommandText);
                }
                else
                {
                    ret = VisaMain.Write(CommandText);
                }
                if (ret)
                {
                    this.SetPropertyStateColor(() => CommandText, true);
                }
                else
                {
                    this.SetPropertyStateColor(() => CommandText, false);
                }
            }
            catch
            {
                try
                {
                    // The error-queue command matches the instrument's current language, SCPI or
                    // the native form. A failure here is swallowed so that the field is still
                    // marked failed below.
                    this.QueryResponse = VisaMain.Query(VisaMain.SystemLanguage == SystemLanguage.SCPI ? ":SYST:ERR:ALL?" : "syserrall?");
                }
                catch
                {
                }
                this.SetPropertyStateColor(() => CommandText, false);
            }

        }
    }
}
