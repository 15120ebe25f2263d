/*
 * Groups SpectrumEmissionMaskMHzResult entries under one name, as a typed measurement that also
 * serves as a fundamental container. Results come in through Add, and ResetAll walks the stored
 * Results and resets each entry.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    /// <summary>
    /// A container for the SpectrumEmissionMaskResults.  
    /// </summary>
    class SpectrumEmissionMaskResultMHzContainer : Measurement<SpectrumEmissionMaskMHzResult>, IFundamentalContainer
    {
        
        /// <summary>
        /// Creates a new container with the name provided
        /// </summary>
        /// <param name="name"></param>
        public SpectrumEmissionMaskResultMHzContainer(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Takes only the MHz result type and hands it to the base measurement's Add.
        /// </summary>
        public void Add(SpectrumEmissionMaskMHzResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (SpectrumEmissionMaskMHzResult r in this.Results)
            {
                // Null entries in Results are skipped instead of reset.
                if (r != null)
                {
                    r.ResetAll();
                }
            }
        }
    }
}
