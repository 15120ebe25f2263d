/*
 * Holds a waveform pattern's title and group number as a plain mutable pair. Each setter assigns
 * only when the new value differs, and nothing else happens on a change.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    public class WaveformPattern
    {
        private string title;
        private int groupNumber;

        public WaveformPattern(string title, int groupNumber)
        {
            this.title = title;
            this.groupNumber = groupNumber;
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                // String inequality compares by value and handles null, so a null title can be set
                // and compared without error.
                if (title != value)
                {
                    title = value;
                }
            }
        }

        public int GroupNumber
        {
            get
            {
                return groupNumber;
            }

            set
            {
                if (groupNumber != value)
                {
                    groupNumber = value;
                }
            }
        }
    }
}
