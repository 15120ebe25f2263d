/*
 * Typed measurement holding AudioDigitalResult entries; ResetAll resets every stored result.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class AudioDigitalResultContainer : Measurement<AudioDigitalResult>, IFundamentalContainer
    {
        public AudioDigitalResultContainer(string containerName)
            : base(containerName)
        {
        }

        public void Add(AudioDigitalResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (AudioDigitalResult r in Results)
            {
                // Null entries in Results are skipped instead of throwing.
                if (r != null)
                    r.ResetAll();
            }
        }
    }
}
