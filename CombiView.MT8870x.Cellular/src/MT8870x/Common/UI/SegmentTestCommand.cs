/*
 * Lets the user type a raw instrument command and send it. Text that contains a question mark
 * anywhere is sent with VisaMain.Query, and the reply is shown in QueryResponse; any other text
 * goes through VisaMain.Write. If the call throws, the instrument's error list is queried into
 * QueryResponse. In every case the command field is coloured by the outcome.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentTestCommand : BaseSegment
    {
        private string _CommandText;
        private string _Respose;
        public SegmentTestCommand()
            : base("Test Command")
        {
        }

        [ReNaming(DisplayedText = "Command/Query")]
        public string CommandText
        {
            get { return this._CommandText; }
            set
            {
                if (this._CommandText != value)
                {
                    this._CommandText = value;
                    OnPropertyChanged(() => this.CommandText);
                }
            }
        }

        [ReNaming(DisplayedText = "Send")]
        public ICommand SendButton
        {
            get
            {
                // Each get makes a new command object.
                return new GeneralButtonCommand(_SendCommand);
            }
        }

        public string QueryResponse
        {
            get { return this._Respose; }
            set
            {
                if (this._Respose != value)
                {
                    this._Respose = value;
                    OnPropertyChanged(() => this.QueryResponse);
                }
            }
        }

        private void _SendCommand()
        {
            bool r = true;
            try
            {
                // A null CommandText throws here and is handled by the catch like any other failed
                // send.
                if (this.CommandText.Contains("?"))
                { 
                    this.QueryResponse = VisaMain.Query(this.CommandText);
                }
                else
                {
                    // A false return marks the field as failed just as an exception does, but
                    // leaves QueryResponse unchanged.
                    r = VisaMain.Write(this.CommandText);
                }
            }
            catch
            {
                r = false;
                try
                {
                    // The error query is spelled for the command language: value 0 uses the colon
                    // form and any other value the short form. A failure of this query is ignored,
                    // so the field colour is still set.
                    this.QueryResponse = VisaMain.Query(0 == (int)VisaMain.SystemLanguage ? ":SYST:ERR:ALL?" : "syserrall?");
                }
                catch
                {
                }
            }
            this.SetPropertyStateColor(() => this.CommandText, r);
        }
    }
}
