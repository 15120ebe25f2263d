/*
 * Pairs a frequency value with a channel label; both are set once by the constructor and are
 * read-only to other code.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    internal class FrequencyChannel
    {
        public FrequencyChannel(double frequency, string channel)
        {
            Frequency = frequency;
            Channel = channel;
        }

        public double Frequency { get; private set; }
        public string Channel { get; private set; }
    }
}
