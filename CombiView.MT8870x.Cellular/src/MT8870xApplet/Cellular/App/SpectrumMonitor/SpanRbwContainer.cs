/*
 * Holds span and RBW settings as strings on a segment named "Test", both starting empty. Each
 * setter stores the value and raises PropertyChanged only when it differs, so assigning the same
 * string again sends no notification.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    class SpanRbwContainer : BaseSegment
    {
        string span;
        string rbw;


        public SpanRbwContainer() : base("Test")
        {
            span = "";
            rbw = "";
        }

        [DoNotDisplay]
        public string Span { get { return span; }
            set
            {
                if (span != value)
                {
                    span = value;
                    OnPropertyChanged(() => Span);
                }
            }
        }

        [DoNotDisplay]
        public string RBW
        {
            get { return rbw; }
            set
            {
                if (rbw != value)
                {
                    rbw = value;
                    OnPropertyChanged(() => RBW);
                }
            }
        }
    }
}
