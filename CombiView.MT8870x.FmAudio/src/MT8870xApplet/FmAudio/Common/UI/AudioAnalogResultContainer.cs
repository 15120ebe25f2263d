/*
 * Typed measurement holding AudioAnalogResult entries; ResetAll resets every stored result.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class AudioAnalogResultContainer : Measurement<AudioAnalogResult>, IFundamentalContainer
    {
        public AudioAnalogResultContainer(string name)
            : base(name)
        {
        }

        public void Add(AudioAnalogResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (AudioAnalogResult r in Results)
            {
                // Null entries in Results are skipped instead of throwing.
                if (r != null)
                    r.ResetAll();
            }
        }
    }
}
