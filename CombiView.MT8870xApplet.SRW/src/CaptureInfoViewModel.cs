namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// A part of the capture (a segment or a packet) whose power profile can be displayed: its
    /// first and last sample, and whether it is the part displayed now.
    /// </summary>
    public class CaptureInfoViewModel : BindableObject
    {
        private bool isDisplayed;

        public CaptureInfoViewModel(int startSample, int stopSample)
        {
            this.StartSample = startSample;
            this.StopSample = stopSample;
        }

        public int StartSample { get; private set; }

        public int StopSample { get; private set; }

        public bool IsDisplayed
        {
            get { return this.isDisplayed; }
            set
            {
                if (value != this.isDisplayed)
                {
                    this.isDisplayed = value;
                    OnPropertyChanged(() => IsDisplayed);
                }
            }
        }
    }
}
